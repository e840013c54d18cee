using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// Deep copy of a [Serializable] model (sale lines, bills, members) through BinaryFormatter.
    /// </summary>
    public static class ModelCloneExtensions
    {
        public static T DeepClone<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
