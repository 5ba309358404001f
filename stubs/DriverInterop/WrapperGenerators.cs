// Plain stand-in for the driver-header-to-.NET wrapper compilers of the T&M framework's driver
// interop design library (not available here). It reads the driver's C header, logs one
// "Information:" line per function prototype (ViStatus [_VI_FUNC] prefix_Name(type name, ...);)
// and one "Warning:" line per other declaration with a parameter list, and builds with CodeDom
// an assembly holding the public class <prefix> that the wizard's example code creates. It
// wraps none of the functions: the class talks to no instrument.
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Agilent.TMFramework.InternalUtils;
using Microsoft.CSharp;

namespace Agilent.TMFramework.InstrumentDriverInterop.Design
{
	public class VxipnpWrapperGenerator : WrapperGenerator
	{
		public VxipnpWrapperGenerator(string prefix, bool generateXmlFile)
			: base(prefix, generateXmlFile, "VXIplug&play", "VxipnpWrappers")
		{
		}

		// The driver's own folder first, then the shared include folder.
		internal override string HeaderFileName()
		{
			Setting("VXIPNPPATH");
			string baseDir = VxipnpDriverFinder.VxipnpDriverBaseDir;
			string fileName = Path.Combine(Path.Combine(baseDir, m_prefix), m_prefix + ".h");
			return File.Exists(fileName) ? fileName : Path.Combine(Path.Combine(baseDir, "include"), m_prefix + ".h");
		}

		internal override string WrapperFullFileName()
		{
			return VxipnpWrapperUtils.UserCreatedWrapperFullFileName(m_prefix);
		}
	}

	public class IviCWrapperGenerator : WrapperGenerator
	{
		public IviCWrapperGenerator(string prefix, bool generateXmlFile)
			: base(prefix, generateXmlFile, "IVI-C", "IviCWrappers")
		{
		}

		internal override string HeaderFileName()
		{
			return Path.Combine(Path.Combine(Setting("IVIROOTDIR"), "Include"), m_prefix + ".h");
		}

		internal override string WrapperFullFileName()
		{
			return IviCWrapperUtils.UserCreatedWrapperFullFileName(m_prefix);
		}
	}

	/// <summary>
	/// What both generators share: reading the header, logging and building.
	/// </summary>
	public abstract class WrapperGenerator
	{
		internal WrapperGenerator(string prefix, bool generateXmlFile, string typeName, string nameSpace)
		{
			m_prefix = prefix;
			m_generateXmlFile = generateXmlFile;
			m_typeName = typeName;
			m_nameSpace = "Agilent.TMFramework.InstrumentDriverInterop." + nameSpace;
		}

		internal string m_prefix;
		private bool m_generateXmlFile;
		private string m_typeName;
		private string m_nameSpace;
		private volatile bool m_cancel;

		internal abstract string HeaderFileName();

		internal static string Setting(string name)
		{
			string value = Environment.GetEnvironmentVariable(name);
			if (value == null || value == "")
				throw new IOException(name + " is not set");
			return value;
		}

		internal abstract string WrapperFullFileName();

		/// <summary>
		/// Raised on the generating thread as the work goes on. The messages hold no '&', as a
		/// label shows them.
		/// </summary>
		public event EventHandler<ProgressUpdateEventArgs> Progress;

		/// <summary>
		/// Stops GenerateWrapper at its next step; it then returns non-zero.
		/// </summary>
		public void CancelWrapperGeneration()
		{
			m_cancel = true;
		}

		/// <summary>
		/// Builds the wrapper of the driver named by the prefix; returns 0 when it was written.
		/// The four leading arguments are not used (the wizard passes null). Lines go to info
		/// ("Information: "), warnings ("Warning: "), errors ("Error: ") and build (compiler output).
		/// </summary>
		public int GenerateWrapper(string a, string b, string c, string d, TextWriter info, TextWriter warnings, TextWriter errors, TextWriter build)
		{
			string headerFileName;
			string text;
			try
			{
				OnProgress("Reading the driver header of " + m_prefix, 0);
				headerFileName = HeaderFileName();
				text = File.ReadAllText(headerFileName);
			}
			catch (Exception ex)
			{
				errors.WriteLine("Error: Cannot read the header of the " + m_typeName + " driver " + m_prefix + ": " + ex.Message);
				return 1;
			}
			if (!new CSharpCodeProvider().IsValidIdentifier(m_prefix))
			{
				errors.WriteLine("Error: The prefix " + m_prefix + " cannot name a .NET class");
				return 1;
			}
			// Comments and preprocessor lines go (line continuations with them), then extern "C" { }
			// blocks; what is left splits into declarations at each ';'.
			text = Regex.Replace(text, @"/\*.*?\*/|//[^\n]*", " ", RegexOptions.Singleline);
			text = Regex.Replace(text, @"^[ \t]*#([^\n]*\\\r?\n)*[^\n]*", "", RegexOptions.Multiline);
			text = Regex.Replace(text, "extern\\s*\"C\"\\s*{", " ");
			string[] declarations = text.Split(';');
			Regex prototype = new Regex(@"^(extern\s+)?ViStatus\s+(_VI_FUNC\s+)?(" + Regex.Escape(m_prefix) + @"_\w+)\s*\((.*)\)$", RegexOptions.Singleline);
			Regex parameter = new Regex(@"^(const\s+)?\w+(\s*\*\s*|\s+)(const\s+)?\w+(\s*\[\s*\w*\s*\])?$|^void$|^$");
			StringBuilder functions = new StringBuilder();
			int functionCount = 0;
			int lastPercentComplete = 0;
			// The text after the last ';' is no declaration.
			for (int i = 0; i < declarations.Length - 1; i++)
			{
				if (m_cancel)
					return Cancelled(errors);
				string declaration = Regex.Replace(declarations[i], @"\s+", " ").Trim().TrimStart('{', '}', ' ');
				if (declaration.IndexOf('(') < 0)
					continue;
				Match match = prototype.Match(declaration);
				bool readable = match.Success;
				if (readable)
				{
					foreach (string param in match.Groups[4].Value.Split(','))
						readable &= parameter.IsMatch(param.Trim());
				}
				if (readable)
				{
					info.WriteLine("Information: Found function " + match.Groups[3].Value + "(" + match.Groups[4].Value.Trim() + ")");
					functions.Append(functionCount++ == 0 ? "" : ", ").Append(match.Groups[3].Value);
				}
				else
				{
					warnings.WriteLine("Warning: Cannot read the declaration \"" + declaration + "\"; it is not wrapped");
				}
				// Reported only when the percentage moves, so a long header does not flood the GUI.
				int percentComplete = 10 + 50 * (i + 1) / declarations.Length;
				if (percentComplete != lastPercentComplete)
					OnProgress("Reading " + Path.GetFileName(headerFileName), lastPercentComplete = percentComplete);
			}
			if (functionCount == 0)
				warnings.WriteLine("Warning: No " + m_prefix + "_ function prototype found in " + headerFileName);
			if (m_cancel)
				return Cancelled(errors);

			OnProgress("Building the .NET wrapper of " + m_prefix, 70);
			string wrapperFileName = WrapperFullFileName();
			CompilerParameters parameters = new CompilerParameters();
			parameters.GenerateExecutable = false;
			parameters.OutputAssembly = wrapperFileName;
			if (m_generateXmlFile)
				parameters.CompilerOptions = "/doc:\"" + Path.ChangeExtension(wrapperFileName, ".xml") + "\"";
			string typeName = m_typeName.Replace("&", "&amp;");
			string source =
				"namespace " + m_nameSpace + "\n{\n" +
				"\t/// <summary>.NET wrapper of the " + typeName + " driver " + m_prefix + ".</summary>\n" +
				"\t/// <remarks>Functions of " + Path.GetFileName(headerFileName) + ": " + functions + ".</remarks>\n" +
				"\tpublic class " + m_prefix + "\n\t{\n" +
				"\t\t/// <summary>Takes the instrument's resource name and the ID query and reset choices; opens nothing (this stand-in wrapper talks to no instrument).</summary>\n" +
				"\t\tpublic " + m_prefix + "(string resourceName, bool idQuery, bool reset)\n\t\t{\n\t\t}\n\n" +
				"\t\t/// <summary>Would reset the instrument; does nothing here.</summary>\n" +
				"\t\tpublic void Reset()\n\t\t{\n\t\t}\n\t}\n}\n";
			CompilerResults results;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(wrapperFileName));
				results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
			}
			catch (Exception ex)
			{
				errors.WriteLine("Error: Cannot build " + wrapperFileName + ": " + ex.Message);
				return 1;
			}
			foreach (string line in results.Output)
			{
				if (line.Trim() != "")
					build.WriteLine(line);
			}
			if (results.Errors.HasErrors || results.NativeCompilerReturnValue != 0)
			{
				foreach (CompilerError error in results.Errors)
				{
					if (!error.IsWarning)
						errors.WriteLine("Error: " + error.ErrorText);
				}
				errors.WriteLine("Error: Building " + wrapperFileName + " failed");
				return 1;
			}
			info.WriteLine("Information: Wrote the class " + m_nameSpace + "." + m_prefix + " to " + wrapperFileName);
			OnProgress("Wrapped " + m_prefix, 100);
			return 0;
		}

		private int Cancelled(TextWriter errors)
		{
			errors.WriteLine("Error: Wrapping " + m_prefix + " was cancelled");
			return 1;
		}

		private void OnProgress(string message, int percentComplete)
		{
			EventHandler<ProgressUpdateEventArgs> progress = Progress;
			if (progress != null)
				progress(this, new ProgressUpdateEventArgs(message, percentComplete));
		}
	}
}
