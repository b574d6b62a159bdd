/*
 * Exercises OnBaseApi and the viewmodels against the in-memory stub server. Documents are added to
 * the stub's static document list and never removed, so the tests use distinct IDs and stored
 * years to keep their queries apart.
 */
using System;
using System.Collections.Generic;
using Hyland.Unity;
using OnBaseAPI;
using Xunit;

public class OnBaseApiTests
{
	private static OnBaseApi Connected()
	{
		var onBase = new OnBaseApi();
		onBase.Connect("http://localhost/AppServer/Service.asmx", "user", "password", "OnBase");
		return onBase;
	}

	private static Document Store(long id, DateTime stored, DocumentType type)
	{
		var doc = new Document { ID = id, Name = "Doc" + id, DateStored = stored, DocumentType = type };
		Hyland.Unity.Application.Documents.Add(doc);
		return doc;
	}

	[Fact]
	public void ReindexStoresEditedKeywordsOrIsRefused()
	{
		var amount = new KeywordType { Name = "Amount", DataType = KeywordDataType.Numeric };
		var invoice = new DocumentType { Name = "Invoice", KeywordTypes = { amount } };
		invoice.UserPermissions.canReindex = true;
		var onBase = Connected();
		Document doc = Store(101, new DateTime(1990, 1, 1), invoice);
		// KeywordRecordsFull gives one record per keyword type of the document type, empty where
		// nothing is stored, so index 0 is Amount.
		List<KeywordRecord> keys = doc.KeywordRecordsFull;
		keys[0].Value = "42";

		Assert.True(onBase.Reindex(doc, keys));
		Assert.Equal("42", onBase.QueryDocumentByID(101, null).KeywordRecordsFull[0].Value);

		Document locked = Store(102, new DateTime(1990, 1, 1), new DocumentType { KeywordTypes = { amount } });
		keys = locked.KeywordRecordsFull;
		keys[0].Value = "7";
		// This document type leaves canReindex false, so the stub throws, Reindex returns false
		// and the stored keyword stays empty.
		Assert.False(onBase.Reindex(locked, keys));
		Assert.Equal("", onBase.QueryDocumentByID(102, null).KeywordRecordsFull[0].Value);
	}

	[Fact]
	public void RetrieveReturnsDocumentsStoredInTheMonthRange()
	{
		var type = new DocumentType { Name = "Letter" };
		Store(201, new DateTime(2001, 1, 31, 23, 59, 59), type);
		Store(202, new DateTime(2001, 2, 1), type);
		Store(203, new DateTime(2001, 3, 31, 23, 59, 59), type);
		Store(204, new DateTime(2001, 4, 1), type);
		int cleared = 0;
		var vm = new DocRetrieveViewModel(Connected()) { ClearDatesList = () => cleared++ };

		// The range runs from February 1 to the last millisecond of March 31. So 202 and 203 fall
		// inside, while 201, one second before, and 204, at the start of April, fall outside.
		// Setting the range this way leaves ClearDatesList uncalled until FromDate is set below.
		vm.SetDatesFromDatesList(new DateTime(2001, 2, 14).FirstDayOfMonth(), new DateTime(2001, 3, 2).LastDayOfMonthLastMs());
		vm.RetrieveCommand.Execute(null);

		Assert.Equal(new long[] { 202, 203 }, vm.Documents.ConvertAll(d => d.ID));
		Assert.Equal(0, cleared);
		vm.FromDate = new DateTime(2001, 1, 1);
		Assert.Equal(1, cleared);
	}

	[Fact]
	public void PingIsTrueWhileConnectedAndFalseAfterDisconnect()
	{
		var onBase = Connected();
		// Expects Ping to report whether the session is still open, and Disconnect removes this
		// session from the stub's set.
		Assert.True(onBase.PingServer.Ping());
		onBase.Disconnect();
		Assert.False(onBase.PingServer.Ping());
	}

	[Fact]
	public void MonthBoundsOfADecemberDate()
	{
		var date = new DateTime(2025, 12, 17, 15, 30, 0);
		Assert.Equal(new DateTime(2025, 12, 1), date.FirstDayOfMonth());
		// AddMonths rolls December into January of the next year, and stepping back one
		// millisecond lands on December 31.
		Assert.Equal(new DateTime(2025, 12, 31, 23, 59, 59, 999), date.LastDayOfMonthLastMs());
	}

	[Fact]
	public void KeywordValidityFollowsTheDataType()
	{
		Func<KeywordDataType, string, bool> valid = (type, value) =>
			EditableKeywordGenerator.IsValid(new KeywordRecord { KeywordType = new KeywordType { DataType = type }, Value = value });
		Assert.True(valid(KeywordDataType.Numeric, "12"));
		Assert.False(valid(KeywordDataType.Numeric, "12a"));
		Assert.True(valid(KeywordDataType.Date, "2024-02-29"));
		// 2023 is not a leap year, so its February 29 fails to parse, while an empty value passes
		// for every type.
		Assert.False(valid(KeywordDataType.Date, "2023-02-29"));
		Assert.True(valid(KeywordDataType.Date, ""));
	}
}
