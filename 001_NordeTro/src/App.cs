/*
 * Keeps only one copy of the application running by owning a named mutex in the constructor, then
 * applies program settings.
 */
using System.Windows;

namespace NordeTro
{
    /// <summary>  
    /// App.xaml 的交互逻辑  
    /// </summary>  
    public partial class App : Application
    {
        private System.Threading.Mutex mut;

        public App()
        {
            bool falg;
            bool createNew = true;
            string mutexName = System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
            mut = new System.Threading.Mutex(createNew, mutexName, out falg);
            // The out flag is false when a mutex with this name already exists, meaning another
            // instance is running.
            if (!(createNew && falg))
            {
                MessageBox.Show("已有一个云专卖自助收银在运行!");
                System.Windows.Application.Current.Shutdown();
            }
            Program.ApplySettings();
        }
    }
}
