/*
 * Turns settings text into name/value entries and writes them back out. Parse drops blank lines
 * and splits each line at its first '='. ToText joins the entries with CRLF, so text with LF line
 * ends comes back with CRLF. Values are held as strings: setters turn null into empty, bools into
 * "1"/"0", and numbers into invariant-culture text.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Settings.Core
{
	// One NAME=VALUE line of a settings text
	internal class ParameterBase
	{
		private string value;

		#region .ctor

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ParameterBase(string line)
		{
			var separator = line.IndexOf('=');
			// A line with no '=' becomes a name with an empty value, and ToText writes it back as
			// "NAME=".
			Name = separator < 0 ? line : line.Substring(0, separator);
			// Any later '=' stays part of the value, as in "A=b=c".
			value = separator < 0 ? string.Empty : line.Substring(separator + 1);
		}

		#endregion

		public string Name { get; }

		#region Public methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ParameterBase[] Parse(string text)
		{
			// A CRLF pair splits into an empty entry, which is removed along with blank lines.
			return text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => new ParameterBase(line)).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToText(ParameterBase[] parameters)
		{
			return string.Join("\r\n", parameters.Select(x => x.Name + "=" + x.value));
		}

		public static implicit operator string(ParameterBase parameter)
		{
			return parameter.value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(string value)
		{
			this.value = value ?? string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(bool value)
		{
			this.value = value ? "1" : "0";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(IConvertible value)
		{
			// Invariant culture keeps -20 as "-20" under any locale.
			this.value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetBoolValue()
		{
			// Only exactly "1" counts as true; "true" or " 1" do not.
			return value == "1";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetValue()
		{
			return value;
		}

		#endregion
	}
}
