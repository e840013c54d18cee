/*
 * Wraps a single string in a change-notifying name property so plain text values can be bound; the
 * one-argument constructor sets it through the setter.
 */
using System;

namespace Models.DeviceModels
{
    [Serializable]
    public class StringModel : NotificationObject
    {
        private string m_name;

        public StringModel()
	    {
	    }

        public StringModel(string Name)
        {
            name = Name;
        }

        public virtual string name { get { return m_name; } set { m_name = value; RaisePropertyChanged("name"); } }
    }
}
