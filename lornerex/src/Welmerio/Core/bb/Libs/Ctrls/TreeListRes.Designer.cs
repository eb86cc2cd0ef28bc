using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

/// <summary>
/// TreeList 控件的命名空间。
/// </summary>
namespace lornerex.Welmerio.Core.bb.Libs.Ctrls {
    /// <summary>
    // 一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    class TreeListRes {
        // 类级别
        private static ResourceManager _resourceManager;

        // 类级别
        private static CultureInfo _cultureInfo;

        /// <summary>
        // 初始化类
        /// </summary>
        internal TreeListRes() {
        }

        /// <summary>
        // 获取此类使用的缓存ResourceManager实例。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager resourceManager {
            get {
                if (_resourceManager == null) {
                    _resourceManager = new ResourceManager("bb.Welmerio.Core.bb.Libs.Ctrls.TreeListRes", typeof(TreeListRes).Assembly);
                }

                return _resourceManager;
            }
        }

        /// <summary>
        // 覆盖此线程用于使用此类强类型资产查找对象的当前线程CurrentUICulture属性。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Resources {
            get => _cultureInfo;
            set => _cultureInfo = value;
        }

        internal static Bitmap databasify() {
            return (Bitmap)resourceManager.GetObject(d.dp.쿻큥(), _cultureInfo);
        }

        internal static Bitmap noDatabase() {
            return (Bitmap)resourceManager.GetObject(d.dp.쿻퀃(), _cultureInfo);
        }
    }
}
