/*
 * Provides id and name pairs for a product drop-down, each notifying on change.
 */
namespace Models.MainModels
{
    /// <summary>
    /// 用于商品下拉框的类
    /// </summary>
    public class ComboxtextModel : NotificationObject
    {

        /// <summary>
        /// This is a plain public field, not a property, so it raises no notification. Its text
        /// "name" matches the name property below.
        /// </summary>
        public string ComboxShowTypeName = "name";

        public int id 
        {
            get
            {
                return m_id;
            }

            set
            {
                m_id = value;
                RaisePropertyChanged("id");
            }
        }

        public string name
        {
            get
            {
                return m_name;
            }

            set
            {
                m_name = value;
                RaisePropertyChanged("name");
            }
        }
        private int m_id;
        private string m_name;
    }
}
