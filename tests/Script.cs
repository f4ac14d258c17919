using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace Calrizo.Tests
{
	/// <summary>
	/// Runs the script interface's exe as its user does, each Script with a registry folder of its own.
	/// </summary>
	public class Script
	{
		public readonly string Registry = Path.Combine(Path.GetTempPath(), "calrizo-registry-" + Guid.NewGuid().ToString("N"));
		public string Out;
		public string Err;
		public int Exit;

		public Script Run(params string[] args)
		{
			ProcessStartInfo si = new ProcessStartInfo("mono");
			si.Arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UnicodeIconsScriptInterface.exe") + "\"";
			foreach (string a in args)
				si.Arguments += " \"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("$", "\\$").Replace("`", "\\`") + "\"";
			si.UseShellExecute = false;
			si.RedirectStandardOutput = true;
			si.RedirectStandardError = true;
			si.StandardOutputEncoding = new UTF8Encoding(false);
			si.StandardErrorEncoding = new UTF8Encoding(false);
			si.EnvironmentVariables["MONO_REGISTRY_PATH"] = Registry;
			si.EnvironmentVariables["LANG"] = "C.UTF-8";
			using (Process p = Process.Start(si))
			{
				var err = p.StandardError.ReadToEndAsync();
				Out = p.StandardOutput.ReadToEnd();
				Err = err.Result;
				p.WaitForExit();
				Exit = p.ExitCode;
			}
			return this;
		}

		/// <summary>
		/// The lines of an icon as the script prints it: joined by CRLF and ended by one.
		/// </summary>
		public static string Printed(params string[] lines)
		{
			return Lines(lines) + "\r\n";
		}

		public static string Lines(params string[] lines)
		{
			return string.Join("\r\n", lines);
		}

		/// <summary>
		/// Calls a form's private event handler, as a click on the control would; no handler reads its
		/// event arguments.
		/// </summary>
		public static void Click(object form, string handler, object sender = null)
		{
			form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { sender, null });
		}

		public static T Field<T>(object owner, string name)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				if (f != null)
					return (T) f.GetValue(owner);
			}
			throw new MissingFieldException(name);
		}
	}
}
