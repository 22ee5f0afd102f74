using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
namespace MelveTec.RuleLib{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode, CompilerGenerated]
    internal class Resource
    {


        private static ResourceManager resourceMan; 
        private static CultureInfo resourceCulture;
        internal Resource()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("MelveTec.RuleLib.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ErrorCompleExpress
        {
            get
            {
                return ResourceManager.GetString("ErrorCompleExpress", resourceCulture);
            }
        }

        internal static string NoFoundMainFuction
        {
            get
            {
                return ResourceManager.GetString("NoFoundMainFuction", resourceCulture);
            }
        }



        internal static string OutOfRange
        {
            get
            {
                return ResourceManager.GetString("OutOfRange", resourceCulture);
            }
        }


    }
}
