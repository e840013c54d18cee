using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NordeTro.Commands;
using Models.DBModels;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 一码多品时选择商品
    /// </summary>
    public class ProductSelectViewModel : BaseViewModel
    {
        public ObservableCollection<t_bi_product_Model> productList { get; set; }

        /// <summary>
        /// 选中的商品，窗口以 true 关闭后读取
        /// </summary>
        public t_bi_product_Model CurrentProduct { get; set; }

        public DelegateCommand SelectCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public ProductSelectViewModel(Action closeAction, Action OkcloseAction, List<t_bi_product_Model> list)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            productList = new ObservableCollection<t_bi_product_Model>(list ?? new List<t_bi_product_Model>());
            SelectCommand = new DelegateCommand(selectCommand);
            CloseCommand = new DelegateCommand(closeCommand);
        }

        private void selectCommand(object obj)
        {
            CurrentProduct = obj as t_bi_product_Model;
            if (CurrentProduct != null)
            {
                BaseOkClose();
            }
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }
    }
}
