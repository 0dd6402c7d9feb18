namespace ValdeNo {
    using System.Windows;

    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
    }
}
