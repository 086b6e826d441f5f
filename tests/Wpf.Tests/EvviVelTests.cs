/*
 * Checks that EvviVel cannot initialize without a message catalog in the working folder. It then
 * writes and loads a two-entry catalog and confirms that the test-info exception carries that
 * catalog entry, while an unknown code looks up as null.
 */
using System;
using System.IO;
using EvviVel;
using Xunit;

/// <summary>
/// Tests in this collection change the working folder, so xUnit runs them one after another.
/// </summary>
[Collection("working folder")]
public class EvviVelTests
{
  [Fact]
  public void Exception_code_brings_the_catalog_message_the_pilot_shows()
  {
    // The catalog path is C:\obmeno-pilot-data\...: under Mono a plain file name in the working folder.
    Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
    Assert.Throws<ObmenoMessageException>(() => EvviVel.EvviVel.Initialize());   // no catalog yet

    var catalog = new ObmenoMessages();
    catalog.Messages.Add(new ObmenoMessage { Id = 1, MessageCode = "ERR_CONN_0000", TranslationsId_TextShort = 11, MessageType = new ObmenoMessageType { Id = 3 } });
    catalog.Messages.Add(new ObmenoMessage { Id = 2, MessageCode = "INF_CONN_0000", TranslationsId_TextShort = 22, MessageType = new ObmenoMessageType { Id = 8 } });
    EvviVel.EvviVel.WriteMessagesAllForTest(catalog);
    EvviVel.EvviVel.LoadMessagesAll();

    // The test-info throw resolves to INF_CONN_0000, so it carries that entry's short text id 22
    // and type 8.
    var ex = Assert.Throws<ObmenoMessageException>(() => EvviVel.EvviVel.ThrowExceptionTestInfo());
    Assert.Equal(22, ex.FullMessage.TranslationsId_TextShort);
    Assert.Equal(8, ex.FullMessage.MessageType.Id);
    Assert.Null(EvviVel.EvviVel.GetMessageFromMessagesAll("WAR_CONN_0000"));
  }
}
