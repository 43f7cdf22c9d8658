/*
 * Holds the parameters parsed from settings text and finds them by exact name.
 */
using System.Linq;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using Settings.Core;

namespace SettingsStorage
{
	internal class RecordStore
	{
		private ParameterBase[] parameters;

		#region .ctor

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RecordStore()
		{ ; }

		#endregion

		#region Public methods

		/// <summary>
		/// First returns the earliest match when names repeat; it throws when none matches, or when
		/// nothing has been loaded and parameters is still null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterBase FindRecord(string name)
		{
			return parameters.First(x => x.Name == name);
		}

		/// <summary>
		/// Replaces the whole array with the newly parsed one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadFromText(string text)
		{
			parameters = ParameterBase.Parse(text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SaveToText()
		{
			return ParameterBase.ToText(parameters);
		}
		#endregion
	}
}
