// Stand-in for the sproto C# runtime's SprotoTypeBase: base of the generated message types (field flags, codec objects).
namespace Sproto;

public abstract class SprotoTypeBase
{
    protected SprotoTypeFieldOP has_field;
    protected SprotoTypeSerialize serialize;
    protected SprotoTypeDeserialize deserialize;

    protected SprotoTypeBase(int max_field_count)
    {
        has_field = new SprotoTypeFieldOP(max_field_count);
        serialize = new SprotoTypeSerialize();
        deserialize = new SprotoTypeDeserialize();
    }

    /// <summary>Prepares decoding of <paramref name="data"/>; the derived constructor then calls decode().</summary>
    protected SprotoTypeBase(int max_field_count, byte[] data) : this(max_field_count)
    {
        deserialize.init(data, 0);
    }

    /// <summary>Decodes the message starting at <paramref name="offset"/> (field flags are reset first)
    /// and returns its encoded size in bytes.</summary>
    public int init(byte[] data, int offset = 0)
    {
        has_field.clear();
        deserialize.init(data, offset);
        decode();
        return deserialize.size;
    }

    protected abstract void decode();

    /// <summary>Writes the message at the stream's position and returns the number of bytes written.</summary>
    public abstract int encode(SprotoStream stream);
}

public class SprotoTypeFieldOP
{
    private readonly bool[] fields;

    public SprotoTypeFieldOP(int max_field_count)
    {
        fields = new bool[max_field_count];
    }

    public bool has_field(int bit) => fields[bit];

    public void set_field(int bit, bool value) => fields[bit] = value;

    internal void clear() => System.Array.Clear(fields);
}
