// Stand-in for the host shell that loads the plug-in: it hands the plug-in the back end and the
// data dictionary, signs in to the primary core and shows the one screen named on the command line.
using System;
using System.Configuration;
using System.IO;
using System.Windows;
using HSUF.Framework;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models.LocalStorage;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;

namespace UfcHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: UfcHost.exe <view class in OBLELIN.CrdtArg.Views>, e.g. CrdtBlackCodeQryView");
                return 2;
            }
            var settings = ConfigurationManager.AppSettings;
            HsufContext.ApiHandler = new HSUF.Wpf.Core.Sdk.ApiHandler();
            HsufContext.TcpApiHandler = new TcpApiHandler(settings["CoreHost"], int.Parse(settings["CorePort"]));
            HsufContext.UfcDic = new UfcDictionary(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["DictionaryPath"]));
            TcpToken.Head = HsufContext.TcpApiHandler.Login(2);

            var viewType = typeof(OBLELIN.CrdtArg._Context).Assembly.GetType("OBLELIN.CrdtArg.Views." + args[0], true);
            var screen = (UfcPluginBase)Activator.CreateInstance(viewType);
            screen.IsActivated = true;
            return new Application().Run(new Window { Title = args[0], Content = screen });
        }
    }
}
