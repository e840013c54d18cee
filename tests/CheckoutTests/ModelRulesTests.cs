using System.Collections.Generic;
using System.ComponentModel;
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

        [Fact]
        public void SettingAKeyNotifiesItsLabel()
        {
            var key = new t_shortcutkey_Model();
            var changed = new List<string>();
            ((INotifyPropertyChanged)key).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            key.key = "Add";
            Assert.Contains("keyshow", changed);
            Assert.Equal("+", key.keyshow);
        }

        [Fact]
        public void DeepCloneCopiesASaleLineApart()
        {
            var line = new t_sale_detail_Model { productcode = "P1", qty = 2 };
            var copy = line.DeepClone();
            copy.qty = 5;
            Assert.Equal("P1", copy.productcode);
            Assert.Equal(2, line.qty);
        }
    }
}
