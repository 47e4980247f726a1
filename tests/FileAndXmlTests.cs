using System;
using System.IO;
using System.Xml;
using Xunit;

public class FileAndXmlTests
{
    private static string WriteXml(string path)
    {
        File.WriteAllText(path, "<root><s-2004098163 a=\"1\"><item name=\"x\"><child/></item><plain>text</plain></s-2004098163></root>");
        return path;
    }

    [Fact]
    public void XmlLookupsReadSelectAndRemove()
    {
        string file = WriteXml(Path.GetTempFileName());
        // A null attribute name reads the inner text, while a name reads that attribute.
        Assert.Equal("text", FileLookup.ReadXmlValue("s-2004098163/plain", file, null));
        Assert.Equal("x", FileLookup.ReadXmlValue("s-2004098163/item", file, "name"));
        // A path matching nothing throws NullReferenceException rather than returning null.
        Assert.Throws<NullReferenceException>(() => FileLookup.ReadXmlValue("missing", file, null));
        Assert.Equal(2, FileLookup.SelectXmlNodes("s-2004098163/*", file).Count);
        FileLookup.RemoveXmlNode("/root/s-2004098163/item", file);
        // Removing a path that matches nothing does not throw and leaves the file unchanged.
        FileLookup.RemoveXmlNode("/root/none", file);
        Assert.Equal(1, FileLookup.SelectXmlNodes("s-2004098163/*", file).Count);
    }

    [Fact]
    public void PrintXmlTreeListsNodesAttributesAndChildren()
    {
        // PrintXmlTree takes no path, so the file is written under this name in the working
        // directory.
        WriteXml("s-2004098111");
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured and restored in finally, so a failure cannot leave later
        // tests writing into this buffer.
        Console.SetOut(output);
        try
        {
            new FileLookup().PrintXmlTree();
        }
        finally
        {
            Console.SetOut(console);
        }
        string nl = Environment.NewLine;
        // One line per node in document order: the element, its attribute, then each child.
        Assert.Equal("s-2004098116items-2004101992<child />s-20041067331s-2004106728" + nl + "s-2004098237names-2004101992x" + nl
            + "s-2004098211childs-2004101992s-20041067330s-2004106728" + nl + "s-2004098193plains-2004101992texts-20041067331s-2004106728" + nl, output.ToString());
    }

    [Fact]
    public void FileKindComesFromTheSettingsFileBesideTheExe()
    {
        Assert.Equal(FileUtilities.FileKind.Image, FileUtilities.GetFileKind("a/b.png"));
        Assert.Equal(FileUtilities.FileKind.Video, FileUtilities.GetFileKind("b.mp4"));
        // The extension match is case sensitive, so .PNG is Unknown, as is a name without an
        // extension.
        Assert.Equal(FileUtilities.FileKind.Unknown, FileUtilities.GetFileKind("b.PNG"));
        Assert.Equal(FileUtilities.FileKind.Unknown, FileUtilities.GetFileKind("README"));
    }

    [Fact]
    public void FileToolsParseCheckAndStrip()
    {
        // Fractions are dropped: 1 min 30.9 s gives 90.
        Assert.Equal(90, FileUtilities.ParseSecondsFromTimeSpan("00:01:30.9"));
        Assert.Throws<FormatException>(() => FileUtilities.ParseSecondsFromTimeSpan("soon"));
        string folder = Path.GetTempPath();
        string file = Path.GetTempFileName();
        Assert.True(FileUtilities.IsDirectoryAccessible(folder));
        Assert.False(FileUtilities.IsDirectoryAccessible(Path.Combine(folder, Guid.NewGuid().ToString())));
        Assert.True(FileUtilities.IsFile(file));
        Assert.False(FileUtilities.IsFile(folder));
        Assert.False(FileUtilities.IsFile(file + ".missing"));
        Assert.Equal("abc", FileUtilities.RemoveDigits("a1b2c3"));
        // An all-digit input does not come back empty but as a fixed labelled value.
        Assert.Equal("s-2004106487", FileUtilities.RemoveDigits("2024"));
    }
}
