namespace BriraVo.Core.Serialization
{
    /// <summary>
    /// Provides method for serialization and deserialization an objects
    /// </summary>
    public interface ISerializator
    {
        /// <summary>
        /// Make a string value from an instance of object
        /// </summary>
        /// <param name="obj">Instance of object to serialize</param>
        /// <returns>String value of serialized object</returns>
        string Serialize(object obj);

        /// <summary>
        /// Make an object from string value
        /// </summary>
        /// <typeparam name="T">Type of deserialized object</typeparam>
        /// <param name="data">string data of deserialized object</param>
        /// <returns>Instance of type <typeparamref name="T"/> deserialized from string data</returns>
        T Deserialize<T>(string data);
    }
}
