/*
 * Moves saved data from its stored version forward through a chain of registered migration
 * functions. Each migration maps data from one version to another. Execute keeps applying the
 * migration nearest at or above the current version until none is left or one throws.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class MigrationBlock
{
    public Version from;
    public Version to;
    /// <summary>
    /// Takes the data at the "from" version and returns it at the "to" version.
    /// </summary>
    public Func<object, object> function;

    public MigrationBlock(Version from, Version to, Func<object, object> function)
    {
        this.from = from;
        this.to = to;
        this.function = function;
    }
}

public class MigrationManager
{
    private Version dataVersion;
    private object data;

    private List<MigrationBlock> migrations = new List<MigrationBlock>();

    public MigrationManager(string dataVersion, object data)
    {
        // The version string must be parsable by System.Version, for example "1.2".
        this.dataVersion = new Version(dataVersion);
        this.data = data;
    }

    public void AddMigration(string from, string to, Func<object, object> migrationFunction)
    {
        // Both strings must parse as System.Version; migrations can be added in any order.
        migrations.Add(new MigrationBlock(new Version(from), new Version(to), migrationFunction));
    }

    public object Execute(Action onFail)
    {
        // Example: with migrations 1.0→1.1 and 1.1→2.0 and data at 1.0.5, the first step picked is
        // 1.1→2.0, because 1.0 is below 1.0.5. Nothing starts at 2.0 or above, so the loop stops.
        MigrationBlock migration = GetNearestVersion(dataVersion);
        while (migration != null)
        {
			try
			{
				data = migration.function(data);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogError(ex);
				onFail();
				// Stops at the first failure, so the returned data is from the last successful
				// step.
				break;
			}
            dataVersion = migration.to;
            migration = GetNearestVersion(dataVersion);
        }
        return data;
    }

    /// <summary>
    /// Gets the migration from the migrations list whose "from" version is the smallest one
    /// greater than or equal to the given "from" parameter.
    /// </summary>
    /// <param name="from">Near version</param>
    private MigrationBlock GetNearestVersion(Version from)
    {
        MigrationBlock nearestBlock = null;
        foreach (MigrationBlock block in migrations)
        {
            if (block.from >= from)
            {
                // If two migrations share the lowest "from", the one added first wins, since the
                // comparison is strict.
                if (nearestBlock == null)
                {
                    nearestBlock = block;
                }
                else if (block.from < nearestBlock.from)
                {
                    nearestBlock = block;
                }
            }
        }
        return nearestBlock;
    }
}
