// Stand-in for Visual Studio itself: the task list that backs the Error List.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using OLE = Microsoft.VisualStudio.OLE.Interop;

namespace EvtaTro.VisualStudio
{
	/// <summary>The task list: task providers register with it and the Error List enumerates their items.</summary>
	internal sealed partial class Environment
	{
		private readonly Dictionary<uint, IVsTaskProvider> taskProviders = new Dictionary<uint, IVsTaskProvider>();

		/// <summary>The Error List: every item of every provider, as (category, file, line, column, text); lines and columns 1-based.</summary>
		internal IList<ErrorListEntry> ErrorList
		{
			get
			{
				List<ErrorListEntry> entries = new List<ErrorListEntry>();
				foreach (IVsTaskProvider provider in this.taskProviders.Values.ToList())
				{
					IVsEnumTaskItems items;
					if (provider.EnumTaskItems(out items) != VSConstants.S_OK || items == null) continue;
					IVsTaskItem[] item = new IVsTaskItem[1];
					uint[] fetched = new uint[1];
					while (items.Next(1, item, fetched) == VSConstants.S_OK && fetched[0] == 1)
					{
						string text, document;
						int line, column;
						uint category = (uint)__VSERRORCATEGORY.EC_MESSAGE;
						item[0].get_Text(out text);
						item[0].Document(out document);
						item[0].Line(out line);
						item[0].Column(out column);
						IVsErrorItem errorItem = item[0] as IVsErrorItem;
						if (errorItem != null) errorItem.GetCategory(out category);
						entries.Add(new ErrorListEntry((__VSERRORCATEGORY)category, document, line + 1, column + 1, text));
					}
				}
				return entries;
			}
		}

		int IVsTaskList.RegisterTaskProvider(IVsTaskProvider pProvider, out uint pdwProviderCookie)
		{
			pdwProviderCookie = this.nextCookie++;
			this.taskProviders[pdwProviderCookie] = pProvider;
			return VSConstants.S_OK;
		}

		int IVsTaskList.UnregisterTaskProvider(uint dwProviderCookie) { this.taskProviders.Remove(dwProviderCookie); return VSConstants.S_OK; }
		/// <summary>
		/// Refreshing does nothing here, since the ErrorList property asks every provider for its
		/// items anew on each read; the task list's own enumeration below is not served, unlike
		/// Visual Studio.
		/// </summary>
		int IVsTaskList.RefreshTasks(uint dwProviderCookie) { return VSConstants.S_OK; }
		int IVsTaskList.EnumTaskItems(out IVsEnumTaskItems ppenum) { ppenum = null; return VSConstants.E_NOTIMPL; }
		int IVsTaskList.AutoFilter(VSTASKCATEGORY cat) { return VSConstants.S_OK; }
		int IVsTaskList.UpdateProviderInfo(uint dwProviderCookie) { return VSConstants.S_OK; }
		int IVsTaskList.SetSilentOutputMode(int fSilent) { return VSConstants.S_OK; }
		int IVsTaskList.DumpOutput(uint dwReserved, VSTASKCATEGORY cat, OLE.IStream pstmOutput, out int pfOutputWritten) { pfOutputWritten = 0; return VSConstants.E_NOTIMPL; }
		int IVsTaskList.RegisterCustomCategory(ref Guid guidCat, uint dwSortOrder, VSTASKCATEGORY[] pCat) { return VSConstants.E_NOTIMPL; }
		int IVsTaskList.UnregisterCustomCategory(VSTASKCATEGORY catAssigned) { return VSConstants.E_NOTIMPL; }
		int IVsTaskList.AutoFilter2(ref Guid guidCustomView) { return VSConstants.S_OK; }
	}

	/// <summary>A line of the Error List.</summary>
	internal sealed class ErrorListEntry
	{
		internal ErrorListEntry(__VSERRORCATEGORY category, string document, int line, int column, string text)
		{
			this.Category = category;
			this.Document = document;
			this.Line = line;
			this.Column = column;
			this.Text = text;
		}

		internal __VSERRORCATEGORY Category { get; }
		internal string Document { get; }
		internal int Line { get; }
		internal int Column { get; }
		internal string Text { get; }
	}
}
