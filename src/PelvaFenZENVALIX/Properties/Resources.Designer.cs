namespace PelvaFenZENVALIX.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PelvaFenZENVALIX.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Bold {
            get {
                object obj = ResourceManager.GetObject("Bold", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BoldActive {
            get {
                object obj = ResourceManager.GetObject("BoldActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Border1px {
            get {
                object obj = ResourceManager.GetObject("Border1px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Border1pxActive {
            get {
                object obj = ResourceManager.GetObject("Border1pxActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Border2px {
            get {
                object obj = ResourceManager.GetObject("Border2px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Border2pxActive {
            get {
                object obj = ResourceManager.GetObject("Border2pxActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Center {
            get {
                object obj = ResourceManager.GetObject("Center", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CenterActive {
            get {
                object obj = ResourceManager.GetObject("CenterActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Female {
            get {
                object obj = ResourceManager.GetObject("Female", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string GraphicsDefault {
            get {
                return ResourceManager.GetString("GraphicsDefault", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Horizontal {
            get {
                object obj = ResourceManager.GetObject("Horizontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HorizontalActive {
            get {
                object obj = ResourceManager.GetObject("HorizontalActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Italic {
            get {
                object obj = ResourceManager.GetObject("Italic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ItalicActive {
            get {
                object obj = ResourceManager.GetObject("ItalicActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Left {
            get {
                object obj = ResourceManager.GetObject("Left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LeftActive {
            get {
                object obj = ResourceManager.GetObject("LeftActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Line1Default {
            get {
                return ResourceManager.GetString("Line1Default", resourceCulture);
            }
        }
        
        internal static string Line2Default {
            get {
                return ResourceManager.GetString("Line2Default", resourceCulture);
            }
        }
        
        internal static string Line3Default {
            get {
                return ResourceManager.GetString("Line3Default", resourceCulture);
            }
        }
        
        internal static string Line4Default {
            get {
                return ResourceManager.GetString("Line4Default", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Male {
            get {
                object obj = ResourceManager.GetObject("Male", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinBoth {
            get {
                object obj = ResourceManager.GetObject("PinBoth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinBothActive {
            get {
                object obj = ResourceManager.GetObject("PinBothActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinCenter {
            get {
                object obj = ResourceManager.GetObject("PinCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinCenterActive {
            get {
                object obj = ResourceManager.GetObject("PinCenterActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinLeft {
            get {
                object obj = ResourceManager.GetObject("PinLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinLeftActive {
            get {
                object obj = ResourceManager.GetObject("PinLeftActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinNone {
            get {
                object obj = ResourceManager.GetObject("PinNone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinNoneActive {
            get {
                object obj = ResourceManager.GetObject("PinNoneActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinRight {
            get {
                object obj = ResourceManager.GetObject("PinRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PinRightActive {
            get {
                object obj = ResourceManager.GetObject("PinRightActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Right {
            get {
                object obj = ResourceManager.GetObject("Right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RightActive {
            get {
                object obj = ResourceManager.GetObject("RightActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Splash {
            get {
                object obj = ResourceManager.GetObject("Splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TextBox1Default {
            get {
                return ResourceManager.GetString("TextBox1Default", resourceCulture);
            }
        }
        
        internal static string TextBox2Default {
            get {
                return ResourceManager.GetString("TextBox2Default", resourceCulture);
            }
        }
        
        internal static string TextBox3Default {
            get {
                return ResourceManager.GetString("TextBox3Default", resourceCulture);
            }
        }
        
        internal static string TextBox4Default {
            get {
                return ResourceManager.GetString("TextBox4Default", resourceCulture);
            }
        }
        
        internal static string TextBox5Default {
            get {
                return ResourceManager.GetString("TextBox5Default", resourceCulture);
            }
        }
        
        internal static string TextBox6Default {
            get {
                return ResourceManager.GetString("TextBox6Default", resourceCulture);
            }
        }
        
        internal static string TextBox7Default {
            get {
                return ResourceManager.GetString("TextBox7Default", resourceCulture);
            }
        }
        
        internal static string TextBox8Default {
            get {
                return ResourceManager.GetString("TextBox8Default", resourceCulture);
            }
        }
        
        internal static string TextBox9Default {
            get {
                return ResourceManager.GetString("TextBox9Default", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Vertical {
            get {
                object obj = ResourceManager.GetObject("Vertical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VerticalActive {
            get {
                object obj = ResourceManager.GetObject("VerticalActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
