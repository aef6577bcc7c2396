/*
 * Reports quests that changed, as two repeated lists of base and daily quests, and converts that
 * notice to and from the protobuf wire format via SilentOrbit.ProtocolBuffers. Reading goes
 * through one of three loops (until end of stream, up to a varint length prefix, or up to a
 * caller-given length), each appending decoded quests to the lists. Writing emits every base quest
 * under key 10 and then every daily quest under key 18, each with its own length prefix. A notice
 * with no changes therefore serializes to zero bytes.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf.Quests
{
  [global::System.Serializable]
  public class QuestUpdateNotice : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    /// <summary>
    /// Field 1, key byte 10 (1 &lt;&lt; 3 | wire type 2). It may be null, which Serialize treats as
    /// empty.
    /// </summary>
    public List<BaseQuest> ChangedBaseQuest;
    /// <summary>
    /// Field 2, key byte 18. Decoded entries are appended in wire order, so base and daily entries
    /// may interleave in the input while each list keeps its own order.
    /// </summary>
    public List<DailyQuest> ChangedDailyQuest;

    /// <summary>
    /// Decodes into this object; existing entries in both lists are kept and the new ones are
    /// appended.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer)
    {
      return QuestUpdateNotice.Deserialize(buffer, this);
    }

    public static QuestUpdateNotice Deserialize(Stream stream)
    {
      QuestUpdateNotice questUpdateNotice = new QuestUpdateNotice();
      QuestUpdateNotice.Deserialize(stream, questUpdateNotice);
      return questUpdateNotice;
    }

    /// <summary>
    /// Expects the varint length written by SerializeLengthDelimited before the body.
    /// </summary>
    public static QuestUpdateNotice DeserializeLengthDelimited(Stream stream)
    {
      QuestUpdateNotice questUpdateNotice = new QuestUpdateNotice();
      QuestUpdateNotice.DeserializeLengthDelimited(stream, questUpdateNotice);
      return questUpdateNotice;
    }

    public static QuestUpdateNotice DeserializeLength(Stream stream, int length)
    {
      QuestUpdateNotice questUpdateNotice = new QuestUpdateNotice();
      QuestUpdateNotice.DeserializeLength(stream, length, questUpdateNotice);
      return questUpdateNotice;
    }

    public static QuestUpdateNotice Deserialize(byte[] buffer)
    {
      QuestUpdateNotice questUpdateNotice = new QuestUpdateNotice();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        QuestUpdateNotice.Deserialize(memoryStream, questUpdateNotice);
      return questUpdateNotice;
    }

    public static QuestUpdateNotice Deserialize(byte[] buffer, QuestUpdateNotice instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        QuestUpdateNotice.Deserialize(memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Reads until end of stream. An empty stream gives two empty lists, the inverse of serializing
    /// a notice with nothing changed.
    /// </summary>
    public static QuestUpdateNotice Deserialize(Stream stream, QuestUpdateNotice instance)
    {
      if (instance.ChangedBaseQuest == null)
        instance.ChangedBaseQuest = new List<BaseQuest>();
      if (instance.ChangedDailyQuest == null)
        instance.ChangedDailyQuest = new List<DailyQuest>();
      while (true)
      {
        // A value of -1 is end of stream and the only normal exit.
        int keyByte = stream.ReadByte();
        if (keyByte != -1)
        {
          switch (keyByte)
          {
            case 10:
              instance.ChangedBaseQuest.Add(BaseQuest.DeserializeLengthDelimited(stream));
              continue;
            case 18:
              instance.ChangedDailyQuest.Add(DailyQuest.DeserializeLengthDelimited(stream));
              continue;
            // Any key other than the two single-byte ones lands here: multi-byte keys, other
            // fields, and fields 1 and 2 with another wire type. Field 0 is rejected as corrupt
            // and the rest are skipped.
            default:
              SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              uint field = key.Field;
              if (field == 0)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        else
          break;
      }
      return instance;
    }

    public static QuestUpdateNotice DeserializeLengthDelimited(Stream stream, QuestUpdateNotice instance)
    {
      if (instance.ChangedBaseQuest == null)
        instance.ChangedBaseQuest = new List<BaseQuest>();
      if (instance.ChangedDailyQuest == null)
        instance.ChangedDailyQuest = new List<DailyQuest>();
      // For example, a prefix of 20 read when Position is 5 sets the limit to 25, and the loop
      // must stop exactly there.
      long length = ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          // Position past the limit means a nested quest reader consumed bytes outside this
          // message.
          if (stream.Position != limit)
            throw new ProtocolBufferException("Read past max limit");
          break;
        }
        int keyByte = stream.ReadByte();
        // Running out of bytes before the limit is an error, since the prefix promised more.
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.ChangedBaseQuest.Add(BaseQuest.DeserializeLengthDelimited(stream));
            continue;
          case 18:
            instance.ChangedDailyQuest.Add(DailyQuest.DeserializeLengthDelimited(stream));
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

    public static QuestUpdateNotice DeserializeLength(Stream stream, int length, QuestUpdateNotice instance)
    {
      if (instance.ChangedBaseQuest == null)
        instance.ChangedBaseQuest = new List<BaseQuest>();
      if (instance.ChangedDailyQuest == null)
        instance.ChangedDailyQuest = new List<DailyQuest>();
      // Same bounded loop, with the length coming from the caller rather than a prefix; the stream
      // must support Position.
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
            instance.ChangedBaseQuest.Add(BaseQuest.DeserializeLengthDelimited(stream));
            continue;
          case 18:
            instance.ChangedDailyQuest.Add(DailyQuest.DeserializeLengthDelimited(stream));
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
      return QuestUpdateNotice.SerializeToBytes(this);
    }

    public static void Serialize(Stream stream, QuestUpdateNotice instance)
    {
      // Scratch buffer from the shared stack: each quest is serialized into it to learn its
      // length, then the length and the bytes are copied to the output.
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      if (instance.ChangedBaseQuest != null)
      {
        foreach (BaseQuest item in instance.ChangedBaseQuest)
        {
          stream.WriteByte(10);
          // Reset for each quest so the previous quest's bytes don't leak into this one's.
          memoryStream.SetLength(0L);
          BaseQuest.Serialize(memoryStream, item);
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      if (instance.ChangedDailyQuest != null)
      {
        foreach (DailyQuest item in instance.ChangedDailyQuest)
        {
          stream.WriteByte(18);
          memoryStream.SetLength(0L);
          DailyQuest.Serialize(memoryStream, item);
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      // Returned to the stack for reuse by later Serialize calls.
      ProtocolParser.Stack.Push(memoryStream);
    }

    public static byte[] SerializeToBytes(QuestUpdateNotice instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        QuestUpdateNotice.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Builds the full body first, because its varint length must come before it.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, QuestUpdateNotice instance)
    {
      byte[] byteArray = QuestUpdateNotice.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) byteArray.Length);
      stream.Write(byteArray, 0, byteArray.Length);
    }
  }
}
