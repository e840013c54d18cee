/*
 * Static helpers that copy a sequence into a new or an existing ObservableCollection, join two
 * lists, and build a derived-type instance by copying base-type property values through
 * reflection; they share no state and can be called in any order.
 */
using System.Collections.Generic;																							
using System.Linq;																											
using System.Data;
using System.Collections.ObjectModel;
using System.Reflection;

namespace ComBusinessLayer.BaseBusiness
{
    public static class BaseSevice
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> coll)
        {
            ObservableCollection<T> observableCollection = new ObservableCollection<T>();
            if (coll != null)
            {
                foreach (var c in coll) observableCollection.Add(c);
            }
            return observableCollection;
        }
        public static void ToObservableCollection<T>(this IEnumerable<T> coll, ObservableCollection<T> list)
        {
            if (list != null)
            {
                list.Clear();
            }
            if (coll != null)
                foreach (var c in coll) list.Add(c);
        }
        /// <summary>
        /// 合并2个list如果增加一个数据就会在最后一个数据以下添加数据
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="list1">list1</param>
        /// <param name="list2">list2</param>
        /// <returns></returns>
        public static List<T> ListmMrge<T>(List<T> list1, List<T> list2)
        {
            List<T> list = new List<T>();
            // AddRange changes list1 itself, and Union then keeps first occurrences by default
            // equality: list1 {1,2} and list2 {2,3} return {1,2,3}, while list1 is left as
            // {1,2,2,3}.
            list1.AddRange(list2);
            list = list1.Union(list2).ToList();
            return list;
        }
        /// <summary>
        /// 将父类的字段复制到子类的方法
        /// </summary>
        /// <typeparam name="TParent">父类</typeparam>
        /// <typeparam name="TChild">子类</typeparam>
        /// <param name="parent">父类的实例</param>
        /// <returns></returns>
        public static TChild AutoCopy<TParent, TChild>(TParent parent)
            where TChild : TParent, new()
        {
            var child = new TChild();
            var ptype = typeof(TParent);//得到父类的实例的Type类型

            //得到父类中的所有属性，并遍历该数组
            var props = ptype.GetProperties();
            foreach (var prop in props)
            {
                // Only public properties of TParent that have both a getter and a setter are
                // copied; reference-type values are copied as references, so child and parent
                // share those objects.
                if (!prop.CanRead || !prop.CanWrite) continue;

                prop.SetValue(child, prop.GetValue(parent, null), null);
            }
            return child;
        }
    }
}
