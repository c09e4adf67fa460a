/*
 * Runs an installer that either checks its embedded package and exits, or opens a WPF wizard.
 * Payload copies the package to a new temp folder, checks its SHA-256 against PayloadSha and
 * returns the path. Main returns 1 after any exception.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace TorreDor {
public sealed class Program {
    internal const string PayloadSha = "51fc794e6127b8b316da965818ffb772780b1e2ed1cc626542ea6e2fb73e2eb7";
    internal const string Version = "0.1.33";
    internal static string Payload() {
        // A new GUID per call gives each extraction its own folder, so Cleanup can delete it
        // whole.
        string dir=Path.Combine(Path.GetTempPath(),"TorreDor-"+Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file=Path.Combine(dir,"install.exe");
        try{using(Stream resource=System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("TALNENIX.Payload")){using(FileStream target=File.Create(file)){if(resource==null)throw new IOException("Pacote ausente.");resource.CopyTo(target);}}
            // Lowercase hex without dashes matches the constant's format; a mismatch throws, and
            // the catch deletes the folder.
            using(var stream=File.OpenRead(file)){using(var sha=System.Security.Cryptography.SHA256.Create()){string actual=BitConverter.ToString(sha.ComputeHash(stream)).Replace("-","").ToLowerInvariant();if(actual!=PayloadSha)throw new IOException("O pacote de instalação não passou na verificação. Baixe o instalador novamente.");}}
            return file;
        } catch { try { Directory.Delete(dir,true); } catch {} throw; }
    }
    internal static void Cleanup(string file){ if(file!=null) try{ Directory.Delete(Path.GetDirectoryName(file),true); }catch{} }
    [STAThread] public static int Main(string[] args){
        try{
            // Exit code 0 means extraction and hash check passed; the copy is always removed.
            if(args.Length==1 && args[0]=="--verify-package"){string tmp=null; try{tmp=Payload();return 0;}finally{Cleanup(tmp);}}
            var app=new System.Windows.Application();
            var window=new Wizard();
            // Closes the window right after its first render, so the UI opens without user input.
            if(args.Length==1 && args[0]=="--verify-ui")window.ContentRendered+=(s,e)=>window.Dispatcher.BeginInvoke(new Action(()=>window.Close()));
            return app.Run(window);
        }catch(Exception ex){Console.Error.WriteLine(ex.ToString());if(args.Length==0)System.Windows.MessageBox.Show(ex.Message,"Instalação do TALNENIX",System.Windows.MessageBoxButton.OK,System.Windows.MessageBoxImage.Error);return 1;}
    }
} }
