/*
 * Grid geometry helpers. They convert cell indices to positions centred on the board, convert
 * between grid and isometric coordinates, and flood-fill across neighbouring cells. Bounds checks
 * are shared by the adjacency and search methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GridUtils
{
    /// <summary>
    /// Returns the centre of a cell, with the whole board centred on config.origin. For 3 columns,
    /// tile width 1 and spacing 0.1, the width is 3.2, so column 0 is at -1.1 and column 2 at 1.1,
    /// each offset by origin.x.
    /// </summary>
    public static Vector3 GetWorldGridPosition(IntVector2 size, GridConfigComponent config, IntVector2 position)
    {
        var x = (config.tileSize.x + config.spacing) * position.x
                + config.tileSize.x * 0.5f - GetBoardWidth(size, config) * 0.5f + config.origin.x;
                
        var y = (config.tileSize.y + config.spacing) * position.y 
                + config.tileSize.y * 0.5f - GetBoardHeight(size, config) * 0.5f + config.origin.y;

        return new Vector3(x, y, 0);
    }
    
    /// <summary>
    /// Same centring as GetWorldGridPosition, without adding config.origin.
    /// </summary>
    public static Vector3 GetLocalGridPosition(IntVector2 size, GridConfigComponent config, IntVector2 position)
    {
        var x = (config.tileSize.x + config.spacing) * position.x
                + config.tileSize.x * 0.5f - GetBoardWidth(size, config) * 0.5f;
                
        var y = (config.tileSize.y + config.spacing) * position.y 
                + config.tileSize.y * 0.5f - GetBoardHeight(size, config) * 0.5f;

        return new Vector3(x, y, 0);
    }

    private static float GetBoardWidth(IntVector2 size, GridConfigComponent config)
    {
        // Counts a spacing after each tile and removes the last one, so n tiles have n-1 gaps.
        return size.x * (config.tileSize.x + config.spacing) - config.spacing;
    }

    private static float GetBoardHeight(IntVector2 size, GridConfigComponent config)
    {
        return size.y * (config.tileSize.y + config.spacing) - config.spacing;
    }
    
    public static Vector2 GetIsometricPosition(Vector2 tileSize, Vector2 position )
    {
        var x = (position.x - position.y) * (tileSize.x / 2f);
        var y = (position.x + position.y) * (tileSize.y / 2f);
        return new Vector2(x, y);
    }
    
    /// <summary>
    /// Inverts GetIsometricPosition. Dividing by half a tile gives a = x-y and b = x+y, so (a+b)/2
    /// gives back x and (b-a)/2 gives back y.
    /// </summary>
    public static Vector2 IsometricToGridPosition(Vector2 tileSize, Vector2 position)
    {
        var a = position.x / (tileSize.x / 2);
        var b = position.y / (tileSize.y / 2);
        
        var x = (a + b) / 2;
        var y = (b - a) / 2;
        
        return new Vector2(x, y);
    }
    
    /// <summary>
    /// Breadth-first flood fill from startPosition, which is always in the result. A neighbour
    /// joins when condition holds for the value of the cell it was reached from and its own value,
    /// so a match can spread along a chain rather than only from the start.
    /// </summary>
    public static List<IntVector2> SearchMatch<TType>(TType[,] grid, IntVector2 startPosition, Func<object, object, bool> condition, bool diagonal = false)
    {
        var result = new List<IntVector2>();
        
        var queue = new Queue<IntVector2>();
        queue.Enqueue(startPosition);
        result.Add(startPosition);

        while (queue.Count > 0)
        {
            var cell = queue.Dequeue();
            var adjacentCells = GetAdjacentCells(grid, cell, diagonal);

            foreach (var adjacentCell in adjacentCells)
            {
                // The checks on result and queue stop a cell from being added twice; both are
                // linear list and queue searches.
                if (condition(grid[cell.x, cell.y], grid[adjacentCell.x, adjacentCell.y]) && !result.Contains(adjacentCell) && !queue.Contains(adjacentCell))
                {
                    result.Add(adjacentCell);
                    queue.Enqueue(adjacentCell);
                }
            }
        }

        return result;
    }
    
    public static List<IntVector2> GetAdjacentCells<TType>(TType[,] grid, IntVector2 cell, bool diagonal)
    {
        var result = new List<IntVector2>();
        
        // Looks at the 3x3 block around the cell and skips the cell itself.
        for (var dx = cell.x - 1; dx <= cell.x + 1; dx++)
        {
            for (var dy = cell.y - 1; dy <= cell.y + 1; dy++)
            {
                if (dx == cell.x && dy == cell.y) { continue; }
                // Without diagonal, cells whose Manhattan distance is 2 are skipped, which leaves
                // up to 4 neighbours instead of 8.
                if (!diagonal && (Mathf.Abs(cell.x - dx) + Mathf.Abs(cell.y - dy) > 1)) { continue; }

                if (IsInBounds(new IntVector2(grid.GetLength(0), grid.GetLength(1)), new IntVector2(dx, dy)))
                {
                    result.Add(new IntVector2(dx, dy));
                }
            }
        }

        return result;
    }

    public static bool IsInBounds(IntVector2 bounds, IntVector2 vector)
    {
        // Lower bounds are inclusive and upper bounds exclusive, matching array lengths used as
        // bounds.
        if (vector.x >= 0
            && vector.y >= 0
            && vector.x < bounds.x
            && vector.y < bounds.y)
        {
            return true;
        }

        return false;
    }
}
