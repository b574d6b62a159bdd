/*
 * Builds one row per keyword: a label with the keyword type's name beside an editable combo box
 * offering the stored values. Each text change writes the text back into the record and has
 * Keywords revalidate, so Keywords must be set before the user types.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Hyland.Unity;

namespace OnBaseAPI
{
	/// <summary>
	/// Makes the labelled, editable field of a keyword
	/// </summary>
	public class EditableKeywordGenerator
	{
		public KeywordBox Keywords { get; set; }

		public UIElement Generate(KeywordRecord record, List<string> valueTable)
		{
			var comboBox = new ComboBox { IsEditable = true, ItemsSource = valueTable, Text = record.Value, Width = 200 };
			comboBox.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler((sender, e) =>
			{
				record.Value = comboBox.Text;
				Keywords.Validate();
			}));
			var panel = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
			panel.Children.Add(new Label { Content = record.KeywordType.Name, Width = 150 });
			panel.Children.Add(comboBox);
			return panel;
		}

		public static bool IsValid(KeywordRecord record)
		{
			// An empty value is valid for every data type. Numeric values must parse as long, Date
			// values as DateTime, and any other type passes.
			if (string.IsNullOrEmpty(record.Value))
				return true;
			switch (record.KeywordType.DataType)
			{
				case KeywordDataType.Numeric:
					return long.TryParse(record.Value, out _);
				case KeywordDataType.Date:
					return DateTime.TryParse(record.Value, out _);
				default:
					return true;
			}
		}
	}
}
