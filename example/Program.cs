// Mono's WebBrowser runs no page script, so this example makes the page's window.external calls itself.
using System;
using System.Windows.Forms;
using Test_Browser;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // The constructor's result is discarded; Main relies on it storing itself as
        // ObjectForScripting, and the cast throws if that property holds another type.
        WebBrowser browser = new WebBrowser();
        new SerializerFunctions(browser);
        SerializerFunctions external = (SerializerFunctions)browser.ObjectForScripting;

        // Argument count and first word pick the call, so "save notes hi" saves "hi" under
        // "notes".
        if (args.Length == 3 && args[0] == "save")
            external.SaveData(args[1], args[2]);
        else if (args.Length == 2 && args[0] == "load")
            Console.WriteLine(external.LoadData(args[1]));
        else if (args.Length == 1 && args[0] == "test")
            external.TestSaveAndLoad();
        else
            Console.Error.WriteLine("usage: save NAME TEXT | load NAME | test");
    }
}
