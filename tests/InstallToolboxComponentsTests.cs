using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Ixvotix.Tests
{
	/// <summary>
	/// Runs the installer's own Main with each command line and reads what it prints. Visual Studio
	/// cannot be activated here, so the commands that need it end in their own catch.
	/// </summary>
	[Collection("Console")]
	public class InstallToolboxComponentsTests
	{
		static string[] Run(params string[] args)
		{
			MethodInfo main = Assembly.Load("InstallToolboxComponents").EntryPoint;
			TextWriter saved = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				main.Invoke(null, new object[] { args });
			}
			finally
			{
				Console.SetOut(saved);
			}
			return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		}

		[Fact]
		public void NoArgumentsPrintsTheInstallUsage()
		{
			Assert.Equal(new[] { "Use : -I <Tab Name> <Full Assembly File Path [OR] Assembly-qualified reference>" }, Run());
		}

		[Fact]
		public void UninstallWithoutATabPrintsItsUsage()
		{
			Assert.Equal(new[] { "Use : -U <Tab Name>" }, Run("-u"));
		}

		[Theory]
		[InlineData("-I", "Tab", "Some.dll")]
		[InlineData("-C", "Tab")]
		[InlineData("-U", "Tab")]
		public void EachCommandReportsThatVisualStudioCannotBeCreated(params string[] args)
		{
			string[] lines = Run(args);
			Assert.Single(lines);
			Assert.DoesNotContain("Use :", lines[0]);
			Assert.DoesNotContain("Installed", lines[0]);
		}
	}
}
