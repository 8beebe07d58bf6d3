using System.Collections.Generic;
using System.Collections.ObjectModel;
using DalvoZa.PluginManagement.Events;
using Xunit;

namespace PopupApplication.Tests
{
    /// <summary>The command line a second launch hands to App.Activate (the Explorer menu's "send files").</summary>
    public class CommandLineTests
    {
        [Fact]
        public void SendFilesCommandGivesTypeListAndVerb()
        {
            FileSystemInfoEventArg args = new FileSystemInfoEventArg(new ReadOnlyCollection<string>(
                new List<string> { "/t", "dalsarix", "/i", @"C:\Temp\list.txt", "/v", "send" }));

            Assert.Equal("dalsarix", args.GetValue("t"));
            Assert.Equal(@"C:\Temp\list.txt", args.GetValue("i"));
            Assert.Equal("send", args.GetValue("v"));
            // App.Activate acts only on a command with a type.
            Assert.Null(args.GetValue("a"));
        }

        [Fact]
        public void ArchivedFileForAPluginIsABarePair()
        {
            // MainWindow hands each archived file to the plug-ins as "i" and its path.
            FileSystemInfoEventArg args = new FileSystemInfoEventArg(new ReadOnlyCollection<string>(new List<string> { "i", "/tmp/plan.pdf" }));

            Assert.Equal("/tmp/plan.pdf", args.GetValue("I"));
            Assert.Null(args.GetValue("t"));
        }

        [Fact]
        public void KeyWithoutValueIsNotRead()
        {
            FileSystemInfoEventArg args = new FileSystemInfoEventArg(new ReadOnlyCollection<string>(new List<string> { "/t" }));

            Assert.Null(args.GetValue("t"));
        }
    }
}
