/*
 * Contract for converting between JSON text and objects, including deserializing onto an existing
 * instance.
 */
#nullable disable
namespace Valnonex.Common.Json
{
    public interface IJsonSerializer
    {
        T Deserialize<T>(string value) where T : class;
        string SerializeObject(object value);
        object PrepareForSerialization(object value);

        T DeserializeAndMap<T>(string json, T val) where T : class;
    }
}
