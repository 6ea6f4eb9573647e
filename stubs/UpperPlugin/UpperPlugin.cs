// Stand-in for the third-party command plug-ins that users drop into C:\WebSailing\Plugin\.
// Placed there as upper.dll, the console command "upper ARGS" prints ARGS in upper case.
namespace UpperPlugin
{
    /// <summary>
    /// The "upper" command: returns its arguments in upper case.
    /// </summary>
    public class UpperPlugin : WSPlugin.WPlugin
    {
        public string Name
        {
            get { return "upper"; }
        }

        public string Main(string args)
        {
            return args.ToUpper();
        }
    }
}
