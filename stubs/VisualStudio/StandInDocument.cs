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
		DTE Document.DTE => throw N.I;
		string Document.Kind => throw N.I;
		Documents Document.Collection => throw N.I;
		Window Document.ActiveWindow => throw N.I;
		string Document.Name => throw N.I;
		string Document.Path => throw N.I;
		bool Document.ReadOnly { get => throw N.I; set => throw N.I; }
		bool Document.Saved { get => throw N.I; set => throw N.I; }
		Windows Document.Windows => throw N.I;
		ProjectItem Document.ProjectItem => throw N.I;
		object Document.get_Extender(string ExtenderName) => throw N.I;
		object Document.ExtenderNames => throw N.I;
		string Document.ExtenderCATID => throw N.I;
		int Document.IndentSize => throw N.I;
		string Document.Language { get => throw N.I; set => throw N.I; }
		int Document.TabSize => throw N.I;
		string Document.Type => throw N.I;
		void Document.Activate() => throw N.I;
		void Document.Close(vsSaveChanges Save) => throw N.I;
		Window Document.NewWindow() => throw N.I;
		bool Document.Redo() => throw N.I;
		bool Document.Undo() => throw N.I;
		vsSaveStatus Document.Save(string FileName) => throw N.I;
		object Document.Object(string ModelKind) => throw N.I;
		void Document.PrintOut() => throw N.I;
		void Document.ClearBookmarks() => throw N.I;
		bool Document.MarkText(string Pattern, int Flags) => throw N.I;
		bool Document.ReplaceText(string FindText, string ReplaceText, int Flags) => throw N.I;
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
				throw N.I;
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
		DTE EditPoint.DTE => throw N.I;
		TextDocument EditPoint.Parent => throw N.I;
		int EditPoint.Line => throw N.I;
		int EditPoint.LineCharOffset => throw N.I;
		int EditPoint.AbsoluteCharOffset => throw N.I;
		int EditPoint.DisplayColumn => throw N.I;
		bool EditPoint.AtEndOfDocument => throw N.I;
		bool EditPoint.AtStartOfDocument => throw N.I;
		bool EditPoint.AtEndOfLine => throw N.I;
		bool EditPoint.AtStartOfLine => throw N.I;
		int EditPoint.LineLength => throw N.I;
		CodeElement EditPoint.get_CodeElement(vsCMElement Scope) => throw N.I;
		bool EditPoint.EqualTo(TextPoint Point) => throw N.I;
		bool EditPoint.LessThan(TextPoint Point) => throw N.I;
		bool EditPoint.GreaterThan(TextPoint Point) => throw N.I;
		bool EditPoint.TryToShow(vsPaneShowHow How, object PointOrCount) => throw N.I;
		void EditPoint.CharLeft(int Count) => throw N.I;
		void EditPoint.CharRight(int Count) => throw N.I;
		void EditPoint.EndOfLine() => throw N.I;
		void EditPoint.StartOfLine() => throw N.I;
		void EditPoint.EndOfDocument() => throw N.I;
		void EditPoint.StartOfDocument() => throw N.I;
		void EditPoint.WordLeft(int Count) => throw N.I;
		void EditPoint.WordRight(int Count) => throw N.I;
		void EditPoint.LineUp(int Count) => throw N.I;
		void EditPoint.LineDown(int Count) => throw N.I;
		void EditPoint.MoveToPoint(TextPoint Point) => throw N.I;
		void EditPoint.MoveToLineAndOffset(int Line, int Offset) => throw N.I;
		void EditPoint.MoveToAbsoluteOffset(int Offset) => throw N.I;
		void EditPoint.SetBookmark() => throw N.I;
		void EditPoint.ClearBookmark() => throw N.I;
		bool EditPoint.NextBookmark() => throw N.I;
		bool EditPoint.PreviousBookmark() => throw N.I;
		void EditPoint.PadToColumn(int Column) => throw N.I;
		void EditPoint.InsertFromFile(string File) => throw N.I;
		string EditPoint.GetText(object PointOrCount) => throw N.I;
		string EditPoint.GetLines(int Start, int ExclusiveEnd) => throw N.I;
		void EditPoint.Copy(object PointOrCount, bool Append) => throw N.I;
		void EditPoint.Cut(object PointOrCount, bool Append) => throw N.I;
		void EditPoint.Delete(object PointOrCount) => throw N.I;
		void EditPoint.Paste() => throw N.I;
		bool EditPoint.ReadOnly(object PointOrCount) => throw N.I;
		bool EditPoint.FindPattern(string Pattern, int vsFindOptionsValue, ref EditPoint EndPoint, ref TextRanges Tags) => throw N.I;
		void EditPoint.Indent(TextPoint Point, int Count) => throw N.I;
		void EditPoint.Unindent(TextPoint Point, int Count) => throw N.I;
		void EditPoint.OutlineSection(object PointOrCount) => throw N.I;
		void EditPoint.ReplaceText(object PointOrCount, string Text, int Flags) => throw N.I;
		void EditPoint.ChangeCase(object PointOrCount, vsCaseOptions How) => throw N.I;
		void EditPoint.DeleteWhitespace(vsWhitespaceOptions Direction) => throw N.I;
		DTE TextPoint.DTE => throw N.I;
		TextDocument TextPoint.Parent => throw N.I;
		int TextPoint.Line => throw N.I;
		int TextPoint.LineCharOffset => throw N.I;
		int TextPoint.AbsoluteCharOffset => throw N.I;
		int TextPoint.DisplayColumn => throw N.I;
		bool TextPoint.AtEndOfDocument => throw N.I;
		bool TextPoint.AtStartOfDocument => throw N.I;
		bool TextPoint.AtEndOfLine => throw N.I;
		bool TextPoint.AtStartOfLine => throw N.I;
		int TextPoint.LineLength => throw N.I;
		CodeElement TextPoint.get_CodeElement(vsCMElement Scope) => throw N.I;
		bool TextPoint.EqualTo(TextPoint Point) => throw N.I;
		bool TextPoint.LessThan(TextPoint Point) => throw N.I;
		bool TextPoint.GreaterThan(TextPoint Point) => throw N.I;
		bool TextPoint.TryToShow(vsPaneShowHow How, object PointOrCount) => throw N.I;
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
		DTE TextSelection.DTE => throw N.I;
		TextDocument TextSelection.Parent => throw N.I;
		VirtualPoint TextSelection.AnchorPoint => throw N.I;
		VirtualPoint TextSelection.ActivePoint => throw N.I;
		int TextSelection.AnchorColumn => throw N.I;
		int TextSelection.BottomLine => throw N.I;
		VirtualPoint TextSelection.BottomPoint => throw N.I;
		int TextSelection.CurrentColumn => throw N.I;
		int TextSelection.CurrentLine => throw N.I;
		bool TextSelection.IsEmpty => throw N.I;
		bool TextSelection.IsActiveEndGreater => throw N.I;
		string TextSelection.Text { get => throw N.I; set => throw N.I; }
		int TextSelection.TopLine => throw N.I;
		VirtualPoint TextSelection.TopPoint => throw N.I;
		TextPane TextSelection.TextPane => throw N.I;
		vsSelectionMode TextSelection.Mode { get => throw N.I; set => throw N.I; }
		TextRanges TextSelection.TextRanges => throw N.I;
		void TextSelection.ChangeCase(vsCaseOptions How) => throw N.I;
		void TextSelection.CharLeft(bool Extend, int Count) => throw N.I;
		void TextSelection.CharRight(bool Extend, int Count) => throw N.I;
		void TextSelection.ClearBookmark() => throw N.I;
		void TextSelection.Collapse() => throw N.I;
		void TextSelection.OutlineSection() => throw N.I;
		void TextSelection.Copy() => throw N.I;
		void TextSelection.Cut() => throw N.I;
		void TextSelection.Paste() => throw N.I;
		void TextSelection.Delete(int Count) => throw N.I;
		void TextSelection.DeleteLeft(int Count) => throw N.I;
		void TextSelection.DeleteWhitespace(vsWhitespaceOptions Direction) => throw N.I;
		void TextSelection.EndOfLine(bool Extend) => throw N.I;
		void TextSelection.StartOfLine(vsStartOfLineOptions Where, bool Extend) => throw N.I;
		void TextSelection.EndOfDocument(bool Extend) => throw N.I;
		void TextSelection.StartOfDocument(bool Extend) => throw N.I;
		bool TextSelection.FindPattern(string Pattern, int vsFindOptionsValue, ref TextRanges Tags) => throw N.I;
		bool TextSelection.ReplacePattern(string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) => throw N.I;
		bool TextSelection.FindText(string Pattern, int vsFindOptionsValue) => throw N.I;
		bool TextSelection.ReplaceText(string Pattern, string Replace, int vsFindOptionsValue) => throw N.I;
		void TextSelection.GotoLine(int Line, bool Select) => throw N.I;
		void TextSelection.Indent(int Count) => throw N.I;
		void TextSelection.Unindent(int Count) => throw N.I;
		void TextSelection.InsertFromFile(string File) => throw N.I;
		void TextSelection.LineDown(bool Extend, int Count) => throw N.I;
		void TextSelection.LineUp(bool Extend, int Count) => throw N.I;
		void TextSelection.MoveToPoint(TextPoint Point, bool Extend) => throw N.I;
		void TextSelection.MoveToLineAndOffset(int Line, int Offset, bool Extend) => throw N.I;
		void TextSelection.MoveToAbsoluteOffset(int Offset, bool Extend) => throw N.I;
		void TextSelection.NewLine(int Count) => throw N.I;
		void TextSelection.SetBookmark() => throw N.I;
		bool TextSelection.NextBookmark() => throw N.I;
		bool TextSelection.PreviousBookmark() => throw N.I;
		void TextSelection.PadToColumn(int Column) => throw N.I;
		void TextSelection.SelectAll() => throw N.I;
		void TextSelection.SelectLine() => throw N.I;
		void TextSelection.SwapAnchor() => throw N.I;
		void TextSelection.Tabify() => throw N.I;
		void TextSelection.Untabify() => throw N.I;
		void TextSelection.WordLeft(bool Extend, int Count) => throw N.I;
		void TextSelection.WordRight(bool Extend, int Count) => throw N.I;
		void TextSelection.Backspace(int Count) => throw N.I;
		void TextSelection.Cancel() => throw N.I;
		void TextSelection.DestructiveInsert(string Text) => throw N.I;
		void TextSelection.MoveTo(int Line, int Column, bool Extend) => throw N.I;
		void TextSelection.MoveToDisplayColumn(int Line, int Column, bool Extend) => throw N.I;
		void TextSelection.PageUp(bool Extend, int Count) => throw N.I;
		void TextSelection.PageDown(bool Extend, int Count) => throw N.I;
	}
}
