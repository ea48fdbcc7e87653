// stand-in for the analytics SDK client (BrataRen.Framework.BriraRio.SDK): the project's own BufferTaskType file, moved here unchanged so the SDK is whole in stubs.
namespace BrataRen.Framework.BriraRio.SDK
{
    /// <summary>
    /// Time-buffer Task enum. Used for assigning/differentialiate tasks to BriraRioSDK Time-buffer:
    /// ADD: Add an item to the back of the task list.
    /// REMOVE_HEAD: Remove item from the front of the task list.
    /// PERSIST: Persist current buffer data to the designated persistent storage.
    /// SEND: Send tasks synchorously. 
    /// </summary>
    public enum BufferTaskType
    {
        /// <summary>
        /// Members take the values 0 to 3 in declaration order, so inserting a member shifts the
        /// ones after it.
        /// </summary>
        ADD,
        REMOVE_HEAD,
        PERSIST,
        SEND
    }
}
