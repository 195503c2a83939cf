namespace Genel {
    using System.Runtime.CompilerServices;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              if (object.ReferenceEquals(resourceMan, null)) {
                  resourceMan = new global::System.Resources.ResourceManager("Genel.Resources", typeof(Resources).Assembly);
              }
              return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
              resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap ICO_Symbol_Check_ico_24x24 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ICO_Symbol_Check_ico_24x24", resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap ICO_Symbol_Check_ico_32x32 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ICO_Symbol_Check_ico_32x32", resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap ICO_Symbol_Exclamation_ico_24x24 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ICO_Symbol_Exclamation_ico_24x24", resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap ICO_Symbol_Stop_ico_24x24 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ICO_Symbol_Stop_ico_24x24", resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap ICO_Symbol_Stop_ico_32x32 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ICO_Symbol_Stop_ico_32x32", resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap paper {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((System.Drawing.Bitmap)(ResourceManager.GetObject("paper", resourceCulture)));
            }
        }
        
        public static byte[] PixFontArial10 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((byte[])(ResourceManager.GetObject("PixFontArial10", resourceCulture)));
            }
        }
        
        public static byte[] PixFontArial12 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((byte[])(ResourceManager.GetObject("PixFontArial12", resourceCulture)));
            }
        }
        
        public static byte[] PixFontArial14 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((byte[])(ResourceManager.GetObject("PixFontArial14", resourceCulture)));
            }
        }
        
        public static byte[] PixFontArialNarrow14 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ((byte[])(ResourceManager.GetObject("PixFontArialNarrow14", resourceCulture)));
            }
        }
        
        public static string romanc {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ResourceManager.GetString("romanc", resourceCulture);
            }
        }
        
        public static string romand {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ResourceManager.GetString("romand", resourceCulture);
            }
        }
        
        public static string romans {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
              return ResourceManager.GetString("romans", resourceCulture);
            }
        }
    }
}
