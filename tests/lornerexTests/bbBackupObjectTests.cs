using lornerex.Libs.Utils;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbBackupObjectTests
    {
        // Disc editor undo: with the history full, undo from the live state steps back to the
        // last saved state, and redo comes back to the live state.
        [Fact]
        public void Undo_with_full_history_returns_the_last_saved_state()
        {
            var b = new bbBackupObject(3);
            b.SaveState("a");
            b.SaveState("b");
            b.SaveState("c");

            Assert.Equal("c", b.Undo("live"));
            Assert.Equal("b", b.Undo());
            Assert.Equal("c", b.Redo());
            Assert.Equal("live", b.Redo());
        }
    }
}
