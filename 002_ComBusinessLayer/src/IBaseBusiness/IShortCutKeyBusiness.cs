using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Shortcut key templates are grouped by ShortCutKeyType, while ReplaceShortCutKey takes the
    /// key type as an int, so both must use the same numbering.
    /// </summary>
    public interface IShortCutKeyBusiness
    {
        /// <summary>
        /// 获取所有的快捷键模式
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        List<T> GetShortCutKeyList<T>(ShortCutKeyType KeyType, int sid, bool All = false);

        /// <summary>
        /// 保存快捷键模板
        /// </summary>
        /// <param name="list"></param>
        /// <param name="keyType"></param>
        /// <returns></returns>
        bool ReplaceShortCutKey(ObservableCollection<t_shortcutkey_Model> list, int keyType);

       /// <summary>
       /// 添加支付方式快捷键
       /// </summary>
       /// <param name="paywaylist"></param>
        void insertPayShutkeyModel(ObservableCollection<PaywayinfoModel> paywaylist);
        
        /// <summary>
        /// 删除快捷键模式
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        bool DelShortCutKey(ShortCutKeyType Type);

        /// <summary>
        /// 当Paywayinfo表中的数据被删除时，快捷键模式设置的对应支付方式也被删除
        /// </summary>
        void insertShortcutKeynothaveinPayway();
    }
}
