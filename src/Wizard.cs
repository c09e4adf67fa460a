/*
 * Shows a one-button window that runs the setup file from Program.Payload while hidden, waits for
 * it to exit, then calls Program.Cleanup and closes.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace TorreDor {
public sealed class Wizard : Window {
    public Wizard() {
        Title="Instalação do TALNENIX "+Program.Version; Width=420; SizeToContent=SizeToContent.Height; WindowStartupLocation=WindowStartupLocation.CenterScreen;
        var install=new Button{Content="Instalar",Margin=new Thickness(12),HorizontalAlignment=HorizontalAlignment.Right,Padding=new Thickness(16,4,16,4)};
        // Cleanup sits in finally, so the file is removed even when starting or waiting on the
        // process throws.
        install.Click+=(s,e)=>{string file=Program.Payload(); Hide(); try{using(Process setup=Process.Start(file))setup.WaitForExit();}finally{Program.Cleanup(file);} Close();};
        Content=new StackPanel{Children={new TextBlock{Text="Este assistente instalará o TALNENIX "+Program.Version+" neste computador.",Margin=new Thickness(12),TextWrapping=TextWrapping.Wrap},install}};
    }
} }
