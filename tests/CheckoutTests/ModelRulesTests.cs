/*
 * Checks the display text of a shortcut key: LeftCtrl with D1 shows as Ctrl+1, F5 alone shows as
 * F5, and a new model's keyshow is empty.
 */
using Models.DBModels;
using Xunit;

namespace CheckoutTests
{
    public class ModelRulesTests
    {
        [Fact]
        public void ShortcutKeyLabelJoinsModifierAndKey()
        {
            var key = new t_shortcutkey_Model { key = "D1", modifierskey = "LeftCtrl" };
            Assert.Equal("Ctrl+1", key.showcombokey);
            var plain = new t_shortcutkey_Model { key = "F5" };
            Assert.Equal("F5", plain.showcombokey);
            Assert.Equal("", new t_shortcutkey_Model().keyshow);
        }
    }
}
