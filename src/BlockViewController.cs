/*
 * Adds nothing to the shared game element view; block views derive from it.
 */
using UnityEngine;
using Entitas.Unity;
using Entitas;

public class BlockViewController : GameElementViewController
{
    public BlockViewController()
    {
    }
}
