using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf.Quests
{
  /// <summary>
  /// Notice of changed quests: field 1 holds repeated BaseQuest and field 2 holds repeated
  /// DailyQuest, both length-delimited. There are no scalar fields, so an instance with empty or
  /// null lists serializes to zero bytes, and zero bytes decode back to two empty lists.
  /// </summary>
  [global::System.Serializable]
  public class QuestUpdateNotice : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    public List<BaseQuest> ChangedBaseQuest;
    public List<DailyQuest> ChangedDailyQuest;

    /// <summary>
    /// Decodes into this object, appending to whatever the lists already hold.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer)
    {
      return (IProtoBuf) QuestUpdateNotice.Deserialize(buffer, this);
    }

    public static QuestUpdateNotice Deserialize(Stream stream)
    {
      QuestUpdateNotice questUpdateNotice = new QuestUpdateNotice();
      QuestUpdateNotice.Deserialize(stream, questUpdateNotice);
      return questUpdateNotice;
    }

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
        QuestUpdateNotice.Deserialize((Stream) memoryStream, questUpdateNotice);
      return questUpdateNotice;
    }

    public static QuestUpdateNotice Deserialize(byte[] buffer, QuestUpdateNotice instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        QuestUpdateNotice.Deserialize((Stream) memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Reads until the stream ends. Bytes following this notice in the same stream would be taken
    /// as more of its fields.
    /// </summary>
    public static QuestUpdateNotice Deserialize(Stream stream, QuestUpdateNotice instance)
    {
      // After any decode both lists are non-null, and empty when the message had no entries.
      if (instance.ChangedBaseQuest == null)
        instance.ChangedBaseQuest = new List<BaseQuest>();
      if (instance.ChangedDailyQuest == null)
        instance.ChangedDailyQuest = new List<DailyQuest>();
      while (true)
      {
        int num = stream.ReadByte();
        if (num != -1)
        {
          switch (num)
          {
            // 10 is field 1 and 18 is field 2, both wire type 2. Entries of the two fields may
            // arrive interleaved, since each tag feeds its own list.
            case 10:
              instance.ChangedBaseQuest.Add(BaseQuest.DeserializeLengthDelimited(stream));
              continue;
            case 18:
              instance.ChangedDailyQuest.Add(DailyQuest.DeserializeLengthDelimited(stream));
              continue;
            default:
              // Unknown fields and multi-byte keys are skipped whole. A field number of 0 means
              // the stream is misaligned.
              SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) num, stream);
              uint field = key.Field;
              if ((int) field == 0)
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

    /// <summary>
    /// Bounded by a varint length prefix. Overrunning it throws, and so does the stream ending
    /// before it is reached.
    /// </summary>
    public static QuestUpdateNotice DeserializeLengthDelimited(Stream stream, QuestUpdateNotice instance)
    {
      if (instance.ChangedBaseQuest == null)
        instance.ChangedBaseQuest = new List<BaseQuest>();
      if (instance.ChangedDailyQuest == null)
        instance.ChangedDailyQuest = new List<DailyQuest>();
      long num1 = (long) ProtocolParser.ReadUInt32(stream);
      long num2 = stream.Position + num1;
      while (true)
      {
        if (stream.Position >= num2)
        {
          if (stream.Position != num2)
            throw new ProtocolBufferException("Read past max limit");
          break;
        }
        int num3 = stream.ReadByte();
        if (num3 == -1)
          throw new EndOfStreamException();
        switch (num3)
        {
          case 10:
            instance.ChangedBaseQuest.Add(BaseQuest.DeserializeLengthDelimited(stream));
            continue;
          case 18:
            instance.ChangedDailyQuest.Add(DailyQuest.DeserializeLengthDelimited(stream));
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) num3, stream);
            uint field = key.Field;
            if ((int) field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }

    /// <summary>
    /// The caller gives the byte count; no prefix is read.
    /// </summary>
    public static QuestUpdateNotice DeserializeLength(Stream stream, int length, QuestUpdateNotice instance)
    {
      if (instance.ChangedBaseQuest == null)
        instance.ChangedBaseQuest = new List<BaseQuest>();
      if (instance.ChangedDailyQuest == null)
        instance.ChangedDailyQuest = new List<DailyQuest>();
      long num = stream.Position + (long) length;
      while (true)
      {
        if (stream.Position >= num)
        {
          if (stream.Position != num)
            throw new ProtocolBufferException("Read past max limit");
          break;
        }
        int num2 = stream.ReadByte();
        if (num2 == -1)
          throw new EndOfStreamException();
        switch (num2)
        {
          case 10:
            instance.ChangedBaseQuest.Add(BaseQuest.DeserializeLengthDelimited(stream));
            continue;
          case 18:
            instance.ChangedDailyQuest.Add(DailyQuest.DeserializeLengthDelimited(stream));
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) num2, stream);
            uint field = key.Field;
            if ((int) field == 0)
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

    /// <summary>
    /// Writes all base quests, then all daily quests. Each entry is serialized into the pooled
    /// scratch stream to learn its length before its prefix is written.
    /// </summary>
    public static void Serialize(Stream stream, QuestUpdateNotice instance)
    {
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      if (instance.ChangedBaseQuest != null)
      {
        foreach (BaseQuest instance1 in instance.ChangedBaseQuest)
        {
          stream.WriteByte((byte) 10);
          // Reset per entry so the length covers only this quest.
          memoryStream.SetLength(0L);
          BaseQuest.Serialize((Stream) memoryStream, instance1);
          uint num = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, num);
          memoryStream.WriteTo(stream);
        }
      }
      if (instance.ChangedDailyQuest != null)
      {
        foreach (DailyQuest instance1 in instance.ChangedDailyQuest)
        {
          stream.WriteByte((byte) 18);
          memoryStream.SetLength(0L);
          DailyQuest.Serialize((Stream) memoryStream, instance1);
          uint num = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, num);
          memoryStream.WriteTo(stream);
        }
      }
      ProtocolParser.Stack.Push(memoryStream);
    }

    public static byte[] SerializeToBytes(QuestUpdateNotice instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        QuestUpdateNotice.Serialize((Stream) memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// For example, a 5-byte notice is written as 0x05 followed by those five bytes.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, QuestUpdateNotice instance)
    {
      byte[] byteArray = QuestUpdateNotice.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) byteArray.Length);
      stream.Write(byteArray, 0, byteArray.Length);
    }
  }
}
