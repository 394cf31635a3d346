// Stand-in for the CAD host's runtime API (see README).
namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// Marks a method that the host runs when a user types GlobalName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }

        public string GlobalName { get; }
    }
}
