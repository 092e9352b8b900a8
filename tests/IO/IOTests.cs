/*
 * Checks the name and path rules of FileManager and DirectoryManager. Valid names pass without
 * throwing and bad ones throw the matching exception. TrimTerminalBackSlash is checked with both
 * slash and backslash, and a root is left whole.
 */
using System;
using System.IO;
using Calterix.Framework.IO;
using Xunit;

namespace Calterix.Tests
{
	public class IOTests
	{
		[Fact]
		public void NamesWithCharactersThatNamesMayNotHoldAreRefused()
		{
			FileManager.ValidateFileName("Notes 1.html");
			DirectoryManager.ValidateDirectoryName("My Folder");
			Assert.Throws<InvalidFileNameException>(() => FileManager.ValidateFileName("a?b.html"));
			Assert.Throws<InvalidDirectoryNameException>(() => DirectoryManager.ValidateDirectoryName("a/b"));
			// A directory name made only of a space is refused.
			Assert.Throws<InvalidDirectoryNameException>(() => DirectoryManager.ValidateDirectoryName(" "));
			Assert.Throws<InvalidFileNameException>(() => FileManager.ValidateImageFileName("picture.txt"));
			// The image extension check is expected to ignore case.
			FileManager.ValidateImageFileName("picture.PNG");
			Assert.False(DirectoryManager.IsDirectoryPathValid("relative/folder"));
			Assert.True(DirectoryManager.IsDirectoryPathValid(Path.GetTempPath()));
		}

		[Fact]
		public void TrailingSeparatorsAreTrimmedButNotTheRoot()
		{
			Assert.Equal("/tmp/lib", DirectoryManager.TrimTerminalBackSlash("/tmp/lib/"));
			Assert.Equal(@"C:\lib", DirectoryManager.TrimTerminalBackSlash(@"C:\lib\"));
			// "/" alone is a root and is returned unchanged.
			Assert.Equal("/", DirectoryManager.TrimTerminalBackSlash("/"));
		}
	}
}
