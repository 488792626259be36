// Stands in for the runtime's kernel: the logic, tag and app client types that a screen's logic uses.
using Graphics;

namespace Kernel.Logic
{
    /// <summary>
    /// A screen's logic, as the runtime calls it: it hands the document, then opens the logic.
    /// </summary>
    public interface IDocumentLogic
    {
        IGDocumentWrapper Document { set; }
        void OnOpenLogic(ILogicalUnit sender);
    }

    /// <summary>
    /// The sender of a handler: the document or one of its objects.
    /// </summary>
    public interface ILogicalUnit
    {
    }
}

namespace Kernel.Tag
{
    public interface ITagProperty
    {
    }

    public class ScriptTagWrapper
    {
        public string _Name;
    }

    public static class ScreenTagItem
    {
        /// <summary>
        /// The value of the tag under that path; the stand-in runtime holds no tags.
        /// </summary>
        public static object NormalizeRuntimeCall(string path)
        {
            return null;
        }
    }

    public delegate void ScreenTagChangingHandler(string screenTag);
    public delegate void ScreenTagChangedHandler(string screenTag);
}

namespace Kernel.AppClient
{
    public static class RunServiceClientHelper
    {
        /// <summary>
        /// Stands in for the runtime's app client: writes on the output which service client it was asked to run.
        /// </summary>
        public static void RunServiceClient(string name)
        {
            PHIFunctionLibrary.Libs.SVApplications.Output("Service client: " + name);
        }
    }
}
