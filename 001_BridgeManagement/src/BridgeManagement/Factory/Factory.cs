/*
 * Builds a new T through its parameterless constructor on each call.
 */
namespace BridgeManagement.Factory
{
    public class Factory<T> where T : new()
    {
        public static T Create()
        {
            return new T();
        }
    }
}
