// stand-in for Lean Transition: Main.cs only names the namespace in a using, so it holds one empty placeholder type.
namespace Lean.Transition
{
    public static class LeanTransitionPlaceholder
    {
    }
}
