/*
 * Checks how a message container resolves a named text across languages and how it merges message
 * definitions from XML files. CreateContainer builds the starting point: one message, Greeting,
 * with English and German texts. Each test changes its own copy. The lookup test walks the
 * resolution order step by step: an explicit language, then the container's default language, then
 * the thread's UI culture, then the fallback list. The merge test writes XML to temporary files
 * and checks which settings and texts a second merge keeps.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Schema;
using SOLRALOR.Messages;
using Xunit;

namespace SOLRALOR.Q7.Tests.Base
{
    using MessageContainer = SOLRALOR.Messages.MessageContainer;

    public class MessageContainerTests
    {
        private static MessageContainer CreateContainer()
        {
            var container = new MessageContainer();
            var message = new MessageContainer.Message("Greeting");
            message[Language_ISO639_1.en] = "Hello";
            message[Language_ISO639_1.de] = "Hallo";
            container.AddMessage(message);
            return container;
        }

        [Fact]
        public void LooksUpRequestedDefaultThreadAndFallbackLanguage()
        {
            var container = CreateContainer();
            Assert.Equal("Hello", container.GetText("Greeting", Language_ISO639_1.en, false, true));

            container.DefaultLanguage = Language_ISO639_1.de;
            // The indexer takes no language, so with DefaultLanguage set to German it returns
            // "Hallo".
            Assert.Equal("Hallo", container["Greeting"]);

            // Setting the default to None makes the indexer fall through to the current thread's
            // UI culture. That culture is saved here and restored in finally, so later tests on
            // the same thread do not run under fr-FR.
            container.DefaultLanguage = Language_ISO639_1.None;
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                // de-DE maps to the two-letter code de, which has a text.
                Assert.Equal("Hallo", container["Greeting"]);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                // fr-FR has no text and no fallback is set yet, so the indexer throws
                // ApplicationException.
                Assert.Throws<ApplicationException>(() => container["Greeting"]);
                container.FallbackLanguages = new[] { Language_ISO639_1.en };
                // With English as the fallback, the French culture resolves to "Hello".
                Assert.Equal("Hello", container["Greeting"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }

            // French has no text; with both flags false this overload returns null instead of
            // throwing as the indexer did.
            Assert.Null(container.GetText("Greeting", Language_ISO639_1.fr, false, false));
            container.FallbackLanguages = new[] { Language_ISO639_1.None };
            // Even with a fallback list holding only None, asking for French with both flags true
            // yields some non-null text; only the unknown message name below makes this call
            // throw.
            Assert.NotNull(container.GetText("Greeting", Language_ISO639_1.fr, true, true));
            Assert.Throws<ArgumentException>(() => container.GetText("Unknown", Language_ISO639_1.en, true, true));
        }

        [Fact]
        public void CodesMapToTheirLanguages()
        {
            // Besides the direct codes, alias codes resolve too: nb yields the no member, ji
            // yields yi, and the word none maps to Language_ISO639_1.None.
            var codes = MessageContainer.GetCodeToLanguageDictionay();
            Assert.Equal(Language_ISO639_1.en, codes["en"]);
            Assert.Equal(Language_ISO639_1.no, codes["nb"]);
            Assert.Equal(Language_ISO639_1.yi, codes["ji"]);
            Assert.Equal(Language_ISO639_1.None, codes["none"]);
        }

        private static string WriteFile(string xml)
        {
            // Path.GetTempFileName creates an empty file with a unique name, which the XML then
            // overwrites.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void MergesMessageFileCheckedAgainstSchema()
        {
            var container = CreateContainer();
            string path = WriteFile(
@"<Messages xmlns='http://schemas.lorsarix.com/solralor_msgtext' DefaultLanguage='fr'>
  <FallbackLanguage Language='de' />
  <Message Name='Greeting' Comment='merged'><Text Language='fr' Text='Bonjour' /></Message>
  <Message Name='Bye'><Text Language='de' Text='Tschüss' /></Message>
</Messages>");
            // A merge with false takes over the file's DefaultLanguage fr and fallback de. It also
            // replaces the Greeting comment, adds the French text beside the existing English one,
            // and adds the new message Bye.
            container.MergeFromXML(path, false);

            Assert.Equal(Language_ISO639_1.fr, container.DefaultLanguage);
            Assert.Equal("Bonjour", container["Greeting"]);
            Assert.Equal("Hello", container.GetText("Greeting", Language_ISO639_1.en, false, true));
            Assert.Equal("merged", container.GetMessage("Greeting").Comment);
            // Bye has only German and the default fr has no text for it, so the indexer reaches it
            // through the merged fallback de.
            Assert.Equal("Tschüss", container["Bye"]);

            container.MergeFromXML(WriteFile(
@"<Messages xmlns='http://schemas.lorsarix.com/solralor_msgtext' DefaultLanguage='de'>
  <FallbackLanguage Language='en' />
  <Message Name='Greeting'><Text Language='es' Text='Hola' /></Message>
</Messages>"), true);
            // This merge passes true, and the file's DefaultLanguage de and fallback en do not
            // replace fr and de. Its Spanish text is still added to Greeting.
            Assert.Equal(Language_ISO639_1.fr, container.DefaultLanguage);
            Assert.Equal(new[] { Language_ISO639_1.de }, container.FallbackLanguages);
            Assert.Equal("Hola", container.GetText("Greeting", Language_ISO639_1.es, false, true));

            // This document omits Name on Message and DefaultLanguage on Messages; the merge is
            // expected to reject it with XmlSchemaValidationException rather than load it.
            string invalid = WriteFile("<Messages xmlns='http://schemas.lorsarix.com/solralor_msgtext'><Message><Text Language='en' Text='x' /></Message></Messages>");
            Assert.Throws<XmlSchemaValidationException>(() => container.MergeFromXML(invalid, false));
        }
    }
}
