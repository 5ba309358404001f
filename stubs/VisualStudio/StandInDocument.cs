// A plain stand-in for the Visual Studio host (not Visual Studio itself), written for this
// project's tests and example host program. Only the members the wizard library calls do
// something; every other member throws NotImplementedException.
using System;
using System.Collections.Generic;
using System.Text;
using EnvDTE;

namespace VisualStudioStandIn
{
	/// <summary>
	/// A text document held in memory. Offsets are 0-based character indexes into Text.
	/// </summary>
	public class StandInDocument : Document
	{
		private string m_fullName;
		private StringBuilder m_text;
		private List<StandInEditPoint> m_points = new List<StandInEditPoint>();
		private StandInTextSelection m_selection;

		internal StandInDocument(string fullName, string text)
		{
			m_fullName = fullName;
			m_text = new StringBuilder(text);
			m_selection = new StandInTextSelection(this);
		}

		/// <summary>
		/// The document's text.
		/// </summary>
		public string Text => m_text.ToString();

		/// <summary>
		/// A point at offset that moves with the text as a Visual Studio TextPoint does, e.g. for
		/// the drag-and-drop ContextParams 6 (start) and 7 (stop).
		/// </summary>
		public TextPoint CreatePoint(int offset) => CreateEditPoint(offset);

		/// <summary>
		/// Selects the text from start to end; start == end puts the caret there.
		/// </summary>
		public void Select(int start, int end)
		{
			m_selection.Set(start, end);
		}

		internal StandInEditPoint CreateEditPoint(int offset)
		{
			if (offset < 0 || offset > m_text.Length)
			{
				throw new ArgumentOutOfRangeException("offset");
			}
			StandInEditPoint point = new StandInEditPoint(this, offset);
			m_points.Add(point);
			return point;
		}

		/// <summary>
		/// Replaces length characters at start with text. Points behind the replaced range move
		/// with the text, points inside it go to start, points up to start stay.
		/// </summary>
		internal void Edit(int start, int length, string text)
		{
			m_text.Remove(start, length).Insert(start, text);
			foreach (StandInEditPoint point in m_points)
			{
				if (point.m_offset > start)
				{
					point.m_offset = point.m_offset >= start + length ? point.m_offset + text.Length - length : start;
				}
			}
		}

		string Document.FullName => m_fullName;
		object Document.Selection => m_selection;

		// Not part of the stand-in.
		DTE Document.DTE => throw StandIn.NotImplemented;
		string Document.Kind => throw StandIn.NotImplemented;
		Documents Document.Collection => throw StandIn.NotImplemented;
		Window Document.ActiveWindow => throw StandIn.NotImplemented;
		string Document.Name => throw StandIn.NotImplemented;
		string Document.Path => throw StandIn.NotImplemented;
		bool Document.ReadOnly { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		bool Document.Saved { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		Windows Document.Windows => throw StandIn.NotImplemented;
		ProjectItem Document.ProjectItem => throw StandIn.NotImplemented;
		object Document.get_Extender(string ExtenderName) => throw StandIn.NotImplemented;
		object Document.ExtenderNames => throw StandIn.NotImplemented;
		string Document.ExtenderCATID => throw StandIn.NotImplemented;
		int Document.IndentSize => throw StandIn.NotImplemented;
		string Document.Language { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		int Document.TabSize => throw StandIn.NotImplemented;
		string Document.Type => throw StandIn.NotImplemented;
		void Document.Activate() => throw StandIn.NotImplemented;
		void Document.Close(vsSaveChanges Save) => throw StandIn.NotImplemented;
		Window Document.NewWindow() => throw StandIn.NotImplemented;
		bool Document.Redo() => throw StandIn.NotImplemented;
		bool Document.Undo() => throw StandIn.NotImplemented;
		vsSaveStatus Document.Save(string FileName) => throw StandIn.NotImplemented;
		object Document.Object(string ModelKind) => throw StandIn.NotImplemented;
		void Document.PrintOut() => throw StandIn.NotImplemented;
		void Document.ClearBookmarks() => throw StandIn.NotImplemented;
		bool Document.MarkText(string Pattern, int Flags) => throw StandIn.NotImplemented;
		bool Document.ReplaceText(string FindText, string ReplaceText, int Flags) => throw StandIn.NotImplemented;
	}

	/// <summary>
	/// A TextPoint and EditPoint at once, moving with the text as the document changes.
	/// </summary>
	internal class StandInEditPoint : EditPoint
	{
		private StandInDocument m_document;
		internal int m_offset;

		internal StandInEditPoint(StandInDocument document, int offset)
		{
			m_document = document;
			m_offset = offset;
		}

		private StandInEditPoint Same(TextPoint point)
		{
			StandInEditPoint other = point as StandInEditPoint;
			if (other == null || other.m_document != m_document)
			{
				throw new ArgumentException("The point is not in this document.");
			}
			return other;
		}

		EditPoint TextPoint.CreateEditPoint() => m_document.CreateEditPoint(m_offset);
		EditPoint EditPoint.CreateEditPoint() => m_document.CreateEditPoint(m_offset);
		// Inserts at this point, which then sits behind the new text.
		void EditPoint.Insert(string Text)
		{
			int start = m_offset;
			m_document.Edit(start, 0, Text);
			m_offset = start + Text.Length;
		}
		// The stand-in has no code formatter: SmartFormat leaves the text as it is.
		void EditPoint.SmartFormat(TextPoint Point)
		{
			Same(Point);
		}
		// Replaces every match of Pattern between this point and Point, as plain text: ignoring
		// case unless vsFindOptionsMatchCase is set. Regular expressions, wildcards and whole-word
		// matching are not part of the stand-in; Tags is left as it is.
		bool EditPoint.ReplacePattern(TextPoint Point, string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags)
		{
			const int unsupported = (int)(vsFindOptions.vsFindOptionsRegularExpression | vsFindOptions.vsFindOptionsWildcards | vsFindOptions.vsFindOptionsMatchWholeWord);
			if ((vsFindOptionsValue & unsupported) != 0)
			{
				throw StandIn.NotImplemented;
			}
			if (string.IsNullOrEmpty(Pattern))
			{
				throw new ArgumentException("Pattern is empty.");
			}
			StringComparison comparison = (vsFindOptionsValue & (int)vsFindOptions.vsFindOptionsMatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			int other = Same(Point).m_offset;
			int at = Math.Min(m_offset, other);
			int end = Math.Max(m_offset, other);
			bool replaced = false;
			int found;
			while ((found = m_document.Text.IndexOf(Pattern, at, end - at, comparison)) >= 0)
			{
				m_document.Edit(found, Pattern.Length, Replace);
				at = found + Replace.Length;
				end += Replace.Length - Pattern.Length;
				replaced = true;
			}
			return replaced;
		}

		// Not part of the stand-in.
		DTE EditPoint.DTE => throw StandIn.NotImplemented;
		TextDocument EditPoint.Parent => throw StandIn.NotImplemented;
		int EditPoint.Line => throw StandIn.NotImplemented;
		int EditPoint.LineCharOffset => throw StandIn.NotImplemented;
		int EditPoint.AbsoluteCharOffset => throw StandIn.NotImplemented;
		int EditPoint.DisplayColumn => throw StandIn.NotImplemented;
		bool EditPoint.AtEndOfDocument => throw StandIn.NotImplemented;
		bool EditPoint.AtStartOfDocument => throw StandIn.NotImplemented;
		bool EditPoint.AtEndOfLine => throw StandIn.NotImplemented;
		bool EditPoint.AtStartOfLine => throw StandIn.NotImplemented;
		int EditPoint.LineLength => throw StandIn.NotImplemented;
		CodeElement EditPoint.get_CodeElement(vsCMElement Scope) => throw StandIn.NotImplemented;
		bool EditPoint.EqualTo(TextPoint Point) => throw StandIn.NotImplemented;
		bool EditPoint.LessThan(TextPoint Point) => throw StandIn.NotImplemented;
		bool EditPoint.GreaterThan(TextPoint Point) => throw StandIn.NotImplemented;
		bool EditPoint.TryToShow(vsPaneShowHow How, object PointOrCount) => throw StandIn.NotImplemented;
		void EditPoint.CharLeft(int Count) => throw StandIn.NotImplemented;
		void EditPoint.CharRight(int Count) => throw StandIn.NotImplemented;
		void EditPoint.EndOfLine() => throw StandIn.NotImplemented;
		void EditPoint.StartOfLine() => throw StandIn.NotImplemented;
		void EditPoint.EndOfDocument() => throw StandIn.NotImplemented;
		void EditPoint.StartOfDocument() => throw StandIn.NotImplemented;
		void EditPoint.WordLeft(int Count) => throw StandIn.NotImplemented;
		void EditPoint.WordRight(int Count) => throw StandIn.NotImplemented;
		void EditPoint.LineUp(int Count) => throw StandIn.NotImplemented;
		void EditPoint.LineDown(int Count) => throw StandIn.NotImplemented;
		void EditPoint.MoveToPoint(TextPoint Point) => throw StandIn.NotImplemented;
		void EditPoint.MoveToLineAndOffset(int Line, int Offset) => throw StandIn.NotImplemented;
		void EditPoint.MoveToAbsoluteOffset(int Offset) => throw StandIn.NotImplemented;
		void EditPoint.SetBookmark() => throw StandIn.NotImplemented;
		void EditPoint.ClearBookmark() => throw StandIn.NotImplemented;
		bool EditPoint.NextBookmark() => throw StandIn.NotImplemented;
		bool EditPoint.PreviousBookmark() => throw StandIn.NotImplemented;
		void EditPoint.PadToColumn(int Column) => throw StandIn.NotImplemented;
		void EditPoint.InsertFromFile(string File) => throw StandIn.NotImplemented;
		string EditPoint.GetText(object PointOrCount) => throw StandIn.NotImplemented;
		string EditPoint.GetLines(int Start, int ExclusiveEnd) => throw StandIn.NotImplemented;
		void EditPoint.Copy(object PointOrCount, bool Append) => throw StandIn.NotImplemented;
		void EditPoint.Cut(object PointOrCount, bool Append) => throw StandIn.NotImplemented;
		void EditPoint.Delete(object PointOrCount) => throw StandIn.NotImplemented;
		void EditPoint.Paste() => throw StandIn.NotImplemented;
		bool EditPoint.ReadOnly(object PointOrCount) => throw StandIn.NotImplemented;
		bool EditPoint.FindPattern(string Pattern, int vsFindOptionsValue, ref EditPoint EndPoint, ref TextRanges Tags) => throw StandIn.NotImplemented;
		void EditPoint.Indent(TextPoint Point, int Count) => throw StandIn.NotImplemented;
		void EditPoint.Unindent(TextPoint Point, int Count) => throw StandIn.NotImplemented;
		void EditPoint.OutlineSection(object PointOrCount) => throw StandIn.NotImplemented;
		void EditPoint.ReplaceText(object PointOrCount, string Text, int Flags) => throw StandIn.NotImplemented;
		void EditPoint.ChangeCase(object PointOrCount, vsCaseOptions How) => throw StandIn.NotImplemented;
		void EditPoint.DeleteWhitespace(vsWhitespaceOptions Direction) => throw StandIn.NotImplemented;
		DTE TextPoint.DTE => throw StandIn.NotImplemented;
		TextDocument TextPoint.Parent => throw StandIn.NotImplemented;
		int TextPoint.Line => throw StandIn.NotImplemented;
		int TextPoint.LineCharOffset => throw StandIn.NotImplemented;
		int TextPoint.AbsoluteCharOffset => throw StandIn.NotImplemented;
		int TextPoint.DisplayColumn => throw StandIn.NotImplemented;
		bool TextPoint.AtEndOfDocument => throw StandIn.NotImplemented;
		bool TextPoint.AtStartOfDocument => throw StandIn.NotImplemented;
		bool TextPoint.AtEndOfLine => throw StandIn.NotImplemented;
		bool TextPoint.AtStartOfLine => throw StandIn.NotImplemented;
		int TextPoint.LineLength => throw StandIn.NotImplemented;
		CodeElement TextPoint.get_CodeElement(vsCMElement Scope) => throw StandIn.NotImplemented;
		bool TextPoint.EqualTo(TextPoint Point) => throw StandIn.NotImplemented;
		bool TextPoint.LessThan(TextPoint Point) => throw StandIn.NotImplemented;
		bool TextPoint.GreaterThan(TextPoint Point) => throw StandIn.NotImplemented;
		bool TextPoint.TryToShow(vsPaneShowHow How, object PointOrCount) => throw StandIn.NotImplemented;
	}

	internal class StandInTextSelection : TextSelection
	{
		private StandInDocument m_document;
		private StandInEditPoint m_start;
		private StandInEditPoint m_end;

		internal StandInTextSelection(StandInDocument document)
		{
			m_document = document;
			m_start = document.CreateEditPoint(0);
			m_end = document.CreateEditPoint(0);
		}

		internal void Set(int start, int end)
		{
			if (Math.Min(start, end) < 0 || Math.Max(start, end) > m_document.Text.Length)
			{
				throw new ArgumentOutOfRangeException("end");
			}
			// The offsets are stored in order, so a selection made from end to start keeps no
			// direction. Visual Studio's selection keeps an anchor and an active end, and
			// IsActiveEndGreater, which reports that direction, throws here.
			m_start.m_offset = Math.Min(start, end);
			m_end.m_offset = Math.Max(start, end);
		}

		// vsInsertFlagsInsertAtStart / AtEnd insert before / behind the selection and keep it (the
		// enum's documentation says at the start / end of the document); without them the text
		// replaces the selection. Then the selection collapses behind the new text, unless
		// vsInsertFlagsCollapseToStart (before it) or vsInsertFlagsContainNewText (selects it).
		void TextSelection.Insert(string Text, int vsInsertFlagsCollapseToEndValue)
		{
			int flags = vsInsertFlagsCollapseToEndValue;
			int at = (flags & (int)vsInsertFlags.vsInsertFlagsInsertAtEnd) != 0 ? m_end.m_offset : m_start.m_offset;
			bool keep = (flags & (int)(vsInsertFlags.vsInsertFlagsInsertAtStart | vsInsertFlags.vsInsertFlagsInsertAtEnd)) != 0;
			m_document.Edit(at, keep ? 0 : m_end.m_offset - at, Text);
			int behind = at + Text.Length;
			if ((flags & (int)vsInsertFlags.vsInsertFlagsContainNewText) != 0)
			{
				Set(at, behind);
			}
			else
			{
				int caret = (flags & (int)vsInsertFlags.vsInsertFlagsCollapseToStart) != 0 ? at : behind;
				Set(caret, caret);
			}
		}
		// The stand-in has no code formatter: SmartFormat leaves the text as it is.
		void TextSelection.SmartFormat()
		{
		}

		// Not part of the stand-in.
		DTE TextSelection.DTE => throw StandIn.NotImplemented;
		TextDocument TextSelection.Parent => throw StandIn.NotImplemented;
		VirtualPoint TextSelection.AnchorPoint => throw StandIn.NotImplemented;
		VirtualPoint TextSelection.ActivePoint => throw StandIn.NotImplemented;
		int TextSelection.AnchorColumn => throw StandIn.NotImplemented;
		int TextSelection.BottomLine => throw StandIn.NotImplemented;
		VirtualPoint TextSelection.BottomPoint => throw StandIn.NotImplemented;
		int TextSelection.CurrentColumn => throw StandIn.NotImplemented;
		int TextSelection.CurrentLine => throw StandIn.NotImplemented;
		bool TextSelection.IsEmpty => throw StandIn.NotImplemented;
		bool TextSelection.IsActiveEndGreater => throw StandIn.NotImplemented;
		string TextSelection.Text { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		int TextSelection.TopLine => throw StandIn.NotImplemented;
		VirtualPoint TextSelection.TopPoint => throw StandIn.NotImplemented;
		TextPane TextSelection.TextPane => throw StandIn.NotImplemented;
		vsSelectionMode TextSelection.Mode { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		TextRanges TextSelection.TextRanges => throw StandIn.NotImplemented;
		void TextSelection.ChangeCase(vsCaseOptions How) => throw StandIn.NotImplemented;
		void TextSelection.CharLeft(bool Extend, int Count) => throw StandIn.NotImplemented;
		void TextSelection.CharRight(bool Extend, int Count) => throw StandIn.NotImplemented;
		void TextSelection.ClearBookmark() => throw StandIn.NotImplemented;
		void TextSelection.Collapse() => throw StandIn.NotImplemented;
		void TextSelection.OutlineSection() => throw StandIn.NotImplemented;
		void TextSelection.Copy() => throw StandIn.NotImplemented;
		void TextSelection.Cut() => throw StandIn.NotImplemented;
		void TextSelection.Paste() => throw StandIn.NotImplemented;
		void TextSelection.Delete(int Count) => throw StandIn.NotImplemented;
		void TextSelection.DeleteLeft(int Count) => throw StandIn.NotImplemented;
		void TextSelection.DeleteWhitespace(vsWhitespaceOptions Direction) => throw StandIn.NotImplemented;
		void TextSelection.EndOfLine(bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.StartOfLine(vsStartOfLineOptions Where, bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.EndOfDocument(bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.StartOfDocument(bool Extend) => throw StandIn.NotImplemented;
		bool TextSelection.FindPattern(string Pattern, int vsFindOptionsValue, ref TextRanges Tags) => throw StandIn.NotImplemented;
		bool TextSelection.ReplacePattern(string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) => throw StandIn.NotImplemented;
		bool TextSelection.FindText(string Pattern, int vsFindOptionsValue) => throw StandIn.NotImplemented;
		bool TextSelection.ReplaceText(string Pattern, string Replace, int vsFindOptionsValue) => throw StandIn.NotImplemented;
		void TextSelection.GotoLine(int Line, bool Select) => throw StandIn.NotImplemented;
		void TextSelection.Indent(int Count) => throw StandIn.NotImplemented;
		void TextSelection.Unindent(int Count) => throw StandIn.NotImplemented;
		void TextSelection.InsertFromFile(string File) => throw StandIn.NotImplemented;
		void TextSelection.LineDown(bool Extend, int Count) => throw StandIn.NotImplemented;
		void TextSelection.LineUp(bool Extend, int Count) => throw StandIn.NotImplemented;
		void TextSelection.MoveToPoint(TextPoint Point, bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.MoveToLineAndOffset(int Line, int Offset, bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.MoveToAbsoluteOffset(int Offset, bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.NewLine(int Count) => throw StandIn.NotImplemented;
		void TextSelection.SetBookmark() => throw StandIn.NotImplemented;
		bool TextSelection.NextBookmark() => throw StandIn.NotImplemented;
		bool TextSelection.PreviousBookmark() => throw StandIn.NotImplemented;
		void TextSelection.PadToColumn(int Column) => throw StandIn.NotImplemented;
		void TextSelection.SelectAll() => throw StandIn.NotImplemented;
		void TextSelection.SelectLine() => throw StandIn.NotImplemented;
		void TextSelection.SwapAnchor() => throw StandIn.NotImplemented;
		void TextSelection.Tabify() => throw StandIn.NotImplemented;
		void TextSelection.Untabify() => throw StandIn.NotImplemented;
		void TextSelection.WordLeft(bool Extend, int Count) => throw StandIn.NotImplemented;
		void TextSelection.WordRight(bool Extend, int Count) => throw StandIn.NotImplemented;
		void TextSelection.Backspace(int Count) => throw StandIn.NotImplemented;
		void TextSelection.Cancel() => throw StandIn.NotImplemented;
		void TextSelection.DestructiveInsert(string Text) => throw StandIn.NotImplemented;
		void TextSelection.MoveTo(int Line, int Column, bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.MoveToDisplayColumn(int Line, int Column, bool Extend) => throw StandIn.NotImplemented;
		void TextSelection.PageUp(bool Extend, int Count) => throw StandIn.NotImplemented;
		void TextSelection.PageDown(bool Extend, int Count) => throw StandIn.NotImplemented;
	}
}
