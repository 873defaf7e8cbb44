/*
 * Pins Translations.Get's fallbacks: an unknown key returns itself, even with a null language; the
 * unmatched name "english" gives the French text; a null key, or a null language with a known key,
 * throws.
 */
using System;
using Xunit;

namespace NettoyeurAppData.Tests
{
    public class TranslationsTests
    {
        [Fact]
        public void GetFallsBackAsItsCommentsSay()
        {
            Assert.Equal("Delete selection", Translations.Get("btnDelete", "English"));
            Assert.Equal("btnFoo", Translations.Get("btnFoo", "English"));
            Assert.Equal("Supprimer sélection", Translations.Get("btnDelete", "english"));
            Assert.Equal("btnFoo", Translations.Get("btnFoo", null));
            Assert.Throws<ArgumentNullException>(() => Translations.Get("btnDelete", null));
            Assert.Throws<ArgumentNullException>(() => Translations.Get(null, "English"));
        }
    }
}
