/*
 * Checks that Program.Payload throws an IOException whose message reports a failed package check,
 * and that the temp directory's TorreDor-* folders afterwards match those before.
 */
using System.IO;
using Xunit;

namespace TorreDor {
public class PayloadTests {
    [Fact] public void StandInPackageIsRefusedAndItsFolderRemoved() {
        string[] before=Directory.GetDirectories(Path.GetTempPath(),"TorreDor-*");
        var ex=Assert.Throws<IOException>(()=>Program.Payload());
        Assert.StartsWith("O pacote de instalação não passou na verificação",ex.Message);
        Assert.Equal(before,Directory.GetDirectories(Path.GetTempPath(),"TorreDor-*"));
    }
} }
