/*
 * Turns a RestSharp response into a BinaryFile that holds the response's raw bytes, and throws for
 * any target type other than BinaryFile.
 */
using pelriVio.BCF.Entities;
using RestSharp;
using RestSharp.Serializers;

namespace pelriVio.BCF;

internal class BinaryFileDeserializer : IDeserializer
{
    public T Deserialize<T>(RestResponse response)
    {
        if (typeof(T) != typeof(BinaryFile))
        {
            throw new InvalidOperationException("this deserializer may only be used to deserialize binary files");
        }

        return (T)(object)new BinaryFile
        {
            Data = response.RawBytes
        };
    }
}
