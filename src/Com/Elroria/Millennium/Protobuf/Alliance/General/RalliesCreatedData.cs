/*
 * Carries four repeated nested-message lists (rallies, players, alliances and world-map objects)
 * and converts them to and from the protobuf wire format through SilentOrbit.ProtocolBuffers.
 * Every public entry point leads to one of three readers. Deserialize(Stream, instance) reads
 * until the end of the stream, DeserializeLengthDelimited first reads a varint byte count, and
 * DeserializeLength takes the count from the caller. All three share one loop that dispatches on
 * the key byte and appends each decoded element to its list. The writer emits the lists in field
 * order 1 to 4, each element with its own length prefix. Readers append to lists already on the
 * instance, so reusing an instance adds elements rather than replacing them.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf.Alliance.General
{
  [global::System.Serializable]
  public class RalliesCreatedData : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    /// <summary>
    /// Fields 1 to 4 in order, read and written with key bytes 10, 18, 26 and 34, each (field
    /// &lt;&lt; 3) | 2 for a length-delimited message. A null list writes nothing, and the readers
    /// turn null into an empty list, so null and empty look the same after a round trip.
    /// </summary>
    public List<Com.Elroria.Millennium.Protobuf.Marches.March> Rallies;
    public List<Com.Elroria.Millennium.Protobuf.Player.Player> Players;
    public List<Alliance> Alliances;
    public List<Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject> WorldMapObjects;

    /// <summary>
    /// Fills this existing object rather than a new one, so elements already in the four lists stay
    /// and the decoded ones are added after them.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer)
    {
      return RalliesCreatedData.Deserialize(buffer, this);
    }

    public static RalliesCreatedData Deserialize(Stream stream)
    {
      RalliesCreatedData ralliesCreatedData = new RalliesCreatedData();
      RalliesCreatedData.Deserialize(stream, ralliesCreatedData);
      return ralliesCreatedData;
    }

    /// <summary>
    /// Expects a varint length prefix before the message bytes, as written by
    /// SerializeLengthDelimited.
    /// </summary>
    public static RalliesCreatedData DeserializeLengthDelimited(Stream stream)
    {
      RalliesCreatedData ralliesCreatedData = new RalliesCreatedData();
      RalliesCreatedData.DeserializeLengthDelimited(stream, ralliesCreatedData);
      return ralliesCreatedData;
    }

    /// <summary>
    /// The caller supplies the byte count that would otherwise come from a prefix; the stream must
    /// report Position, because the end is found by comparing against it.
    /// </summary>
    public static RalliesCreatedData DeserializeLength(Stream stream, int length)
    {
      RalliesCreatedData ralliesCreatedData = new RalliesCreatedData();
      RalliesCreatedData.DeserializeLength(stream, length, ralliesCreatedData);
      return ralliesCreatedData;
    }

    /// <summary>
    /// The whole array is one message with no length prefix, and reading ends at the array's end.
    /// </summary>
    public static RalliesCreatedData Deserialize(byte[] buffer)
    {
      RalliesCreatedData ralliesCreatedData = new RalliesCreatedData();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        RalliesCreatedData.Deserialize(memoryStream, ralliesCreatedData);
      return ralliesCreatedData;
    }

    public static RalliesCreatedData Deserialize(byte[] buffer, RalliesCreatedData instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        RalliesCreatedData.Deserialize(memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Reads fields until ReadByte reports end of stream, so the stream must hold this message and
    /// nothing after it.
    /// </summary>
    public static RalliesCreatedData Deserialize(Stream stream, RalliesCreatedData instance)
    {
      // Lists are created only when null, which lets ToObject and the instance overloads add to an
      // object that already holds data.
      if (instance.Rallies == null)
        instance.Rallies = new List<Com.Elroria.Millennium.Protobuf.Marches.March>();
      if (instance.Players == null)
        instance.Players = new List<Com.Elroria.Millennium.Protobuf.Player.Player>();
      if (instance.Alliances == null)
        instance.Alliances = new List<Alliance>();
      if (instance.WorldMapObjects == null)
        instance.WorldMapObjects = new List<Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject>();
      while (true)
      {
        // A value of -1 means end of stream and is the normal way out of this loop; a message with
        // no fields yields four empty lists.
        int keyByte = stream.ReadByte();
        if (keyByte != -1)
        {
          switch (keyByte)
          {
            // Each matched case hands the stream to the element type's length-delimited reader,
            // which consumes the varint size and the element's bytes before the loop reads the
            // next key.
            case 10:
              instance.Rallies.Add(Com.Elroria.Millennium.Protobuf.Marches.March.DeserializeLengthDelimited(stream));
              continue;
            case 18:
              instance.Players.Add(Com.Elroria.Millennium.Protobuf.Player.Player.DeserializeLengthDelimited(stream));
              continue;
            case 26:
              instance.Alliances.Add(Alliance.DeserializeLengthDelimited(stream));
              continue;
            case 34:
              instance.WorldMapObjects.Add(Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject.DeserializeLengthDelimited(stream));
              continue;
            // Reached for keys of other fields, for fields 16 and up whose key spans more than one
            // byte, and for fields 1 to 4 arriving with an unexpected wire type; ReadKey finishes
            // decoding the key from the byte already read.
            default:
              SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              uint field = key.Field;
              // Field number 0 can't come from a valid key, so it signals a misaligned or corrupt
              // stream rather than an unknown field.
              if (field == 0)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              // Unknown fields are skipped according to their wire type, so extra fields in the
              // input don't stop the read.
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        else
          break;
      }
      return instance;
    }

    public static RalliesCreatedData DeserializeLengthDelimited(Stream stream, RalliesCreatedData instance)
    {
      if (instance.Rallies == null)
        instance.Rallies = new List<Com.Elroria.Millennium.Protobuf.Marches.March>();
      if (instance.Players == null)
        instance.Players = new List<Com.Elroria.Millennium.Protobuf.Player.Player>();
      if (instance.Alliances == null)
        instance.Alliances = new List<Alliance>();
      if (instance.WorldMapObjects == null)
        instance.WorldMapObjects = new List<Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject>();
      // The prefix counts only the message body. For example, a prefix of 12 read when Position
      // reaches 40 gives a limit of 52.
      long length = ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while (true)
      {
        // Landing exactly on the limit ends the message. Going past it means a nested reader
        // consumed bytes that belong to whatever follows, and that is reported rather than
        // ignored.
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new ProtocolBufferException("Read past max limit");
          break;
        }
        // Unlike the unbounded reader, end of stream before the limit is an error, because the
        // prefix promised more bytes.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Rallies.Add(Com.Elroria.Millennium.Protobuf.Marches.March.DeserializeLengthDelimited(stream));
            continue;
          case 18:
            instance.Players.Add(Com.Elroria.Millennium.Protobuf.Player.Player.DeserializeLengthDelimited(stream));
            continue;
          case 26:
            instance.Alliances.Add(Alliance.DeserializeLengthDelimited(stream));
            continue;
          case 34:
            instance.WorldMapObjects.Add(Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject.DeserializeLengthDelimited(stream));
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }

    /// <summary>
    /// Same loop as DeserializeLengthDelimited, but the byte count comes from the caller; a length
    /// of 0 returns at once with only the null lists replaced.
    /// </summary>
    public static RalliesCreatedData DeserializeLength(Stream stream, int length, RalliesCreatedData instance)
    {
      if (instance.Rallies == null)
        instance.Rallies = new List<Com.Elroria.Millennium.Protobuf.Marches.March>();
      if (instance.Players == null)
        instance.Players = new List<Com.Elroria.Millennium.Protobuf.Player.Player>();
      if (instance.Alliances == null)
        instance.Alliances = new List<Alliance>();
      if (instance.WorldMapObjects == null)
        instance.WorldMapObjects = new List<Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject>();
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new ProtocolBufferException("Read past max limit");
          break;
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Rallies.Add(Com.Elroria.Millennium.Protobuf.Marches.March.DeserializeLengthDelimited(stream));
            continue;
          case 18:
            instance.Players.Add(Com.Elroria.Millennium.Protobuf.Player.Player.DeserializeLengthDelimited(stream));
            continue;
          case 26:
            instance.Alliances.Add(Alliance.DeserializeLengthDelimited(stream));
            continue;
          case 34:
            instance.WorldMapObjects.Add(Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject.DeserializeLengthDelimited(stream));
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }

    public byte[] ToBytes()
    {
      return RalliesCreatedData.SerializeToBytes(this);
    }

    /// <summary>
    /// Pops a scratch buffer from the parser's shared stack so each element can be written into it
    /// first. The length prefix has to come before the element's bytes, and that length isn't known
    /// until the element has been serialized.
    /// </summary>
    public static void Serialize(Stream stream, RalliesCreatedData instance)
    {
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      if (instance.Rallies != null)
      {
        foreach (Com.Elroria.Millennium.Protobuf.Marches.March item in instance.Rallies)
        {
          stream.WriteByte(10);
          // Clearing the reused buffer before each element keeps the previous element's bytes out
          // of this one's payload.
          memoryStream.SetLength(0L);
          Com.Elroria.Millennium.Protobuf.Marches.March.Serialize(memoryStream, item);
          // For example, an element that serializes to 300 bytes gets the two-byte varint 0xAC
          // 0x02 after the key byte, followed by the 300 bytes.
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      if (instance.Players != null)
      {
        foreach (Com.Elroria.Millennium.Protobuf.Player.Player item in instance.Players)
        {
          stream.WriteByte(18);
          memoryStream.SetLength(0L);
          Com.Elroria.Millennium.Protobuf.Player.Player.Serialize(memoryStream, item);
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      if (instance.Alliances != null)
      {
        foreach (Alliance item in instance.Alliances)
        {
          stream.WriteByte(26);
          memoryStream.SetLength(0L);
          Alliance.Serialize(memoryStream, item);
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      if (instance.WorldMapObjects != null)
      {
        foreach (Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject item in instance.WorldMapObjects)
        {
          stream.WriteByte(34);
          memoryStream.SetLength(0L);
          Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapObject.Serialize(memoryStream, item);
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      // Returns the buffer to the stack so later Serialize calls can reuse it instead of
      // allocating.
      ProtocolParser.Stack.Push(memoryStream);
    }

    /// <summary>
    /// Uses a fresh stream and returns a copy of its contents; the result has no length prefix and
    /// suits Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(RalliesCreatedData instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        RalliesCreatedData.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Serializes to a full array first, because the varint length has to be written before the
    /// body.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, RalliesCreatedData instance)
    {
      byte[] byteArray = RalliesCreatedData.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) byteArray.Length);
      stream.Write(byteArray, 0, byteArray.Length);
    }
  }
}
