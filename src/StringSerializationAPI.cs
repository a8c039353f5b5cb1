using FullSerializer;

public static class StringSerializationAPI
{
    public static string Serialize(System.Type type, object value)
    {
        // serialize the data (memento) to json using FullSerializer
        fsData data;
        // AssertSuccessWithoutWarnings throws on a failure or a warning, so both methods throw
        // instead of returning partial data.
        _serializer.TrySerialize(type, value, out data).AssertSuccessWithoutWarnings();

        return fsJsonPrinter.CompressedJson(data);
        
    }

    public static object Deserialize(System.Type type, string serializedState)
    {
        // step 1: parse the json data
        fsData data = fsJsonParser.Parse(serializedState);

        // step 2: deserialize the data
        object deserialized = null;
        _serializer.TryDeserialize(data, type, ref deserialized).AssertSuccessWithoutWarnings();

        return deserialized;
    }

    /// <summary>
    /// One serializer instance is shared by all calls.
    /// </summary>
    private static readonly fsSerializer _serializer = new fsSerializer();
}
