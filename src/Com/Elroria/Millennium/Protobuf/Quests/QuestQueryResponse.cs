/*
 * Holds a quest query reply (an optional error message, two repeated quest lists, a
 * remaining-seconds count and a lootbox flag) and converts it to and from the protobuf wire format
 * via SilentOrbit.ProtocolBuffers. The byte-array and stream entry points all reach one of three
 * readers, which differ only in where reading stops: end of stream, a varint length prefix, or a
 * caller-given byte count. Each reader dispatches on single key bytes for fields 1 to 5 and skips
 * unknown fields. The writer emits the error only when it is set and writes each list element with
 * a length prefix, but always writes the two scalar fields.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf.Quests
{
  [global::System.Serializable]
  public class QuestQueryResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    /// <summary>
    /// Field 1, key byte 10, an embedded message. It stays null when absent, and a second
    /// occurrence in the input is merged into the first instead of replacing it.
    /// </summary>
    public ErrorMessage Error;
    /// <summary>
    /// Fields 2 and 3, key bytes 18 and 26. Readers replace null with an empty list and append to
    /// it, and Serialize writes nothing for a null or empty list.
    /// </summary>
    public List<BaseQuest> BaseQuestList;
    public List<DailyQuest> DailyQuestList;
    /// <summary>
    /// Field 4, key byte 32 (4 &lt;&lt; 3 | varint). It is sent as the unsigned 64-bit form of the
    /// value, so a negative number costs ten bytes on the wire and reads back unchanged.
    /// </summary>
    public long DailyQuestsSecondsRemaining;
    /// <summary>
    /// Field 5, key byte 40, a varint boolean.
    /// </summary>
    public bool LootboxAvailable;

    /// <summary>
    /// Decodes into this object, so quests already in the lists remain and the decoded ones follow
    /// them, while the scalar fields are overwritten.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer)
    {
      return QuestQueryResponse.Deserialize(buffer, this);
    }

    public static QuestQueryResponse Deserialize(Stream stream)
    {
      QuestQueryResponse questQueryResponse = new QuestQueryResponse();
      QuestQueryResponse.Deserialize(stream, questQueryResponse);
      return questQueryResponse;
    }

    public static QuestQueryResponse DeserializeLengthDelimited(Stream stream)
    {
      QuestQueryResponse questQueryResponse = new QuestQueryResponse();
      QuestQueryResponse.DeserializeLengthDelimited(stream, questQueryResponse);
      return questQueryResponse;
    }

    public static QuestQueryResponse DeserializeLength(Stream stream, int length)
    {
      QuestQueryResponse questQueryResponse = new QuestQueryResponse();
      QuestQueryResponse.DeserializeLength(stream, length, questQueryResponse);
      return questQueryResponse;
    }

    public static QuestQueryResponse Deserialize(byte[] buffer)
    {
      QuestQueryResponse questQueryResponse = new QuestQueryResponse();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        QuestQueryResponse.Deserialize(memoryStream, questQueryResponse);
      return questQueryResponse;
    }

    public static QuestQueryResponse Deserialize(byte[] buffer, QuestQueryResponse instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        QuestQueryResponse.Deserialize(memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Reads until end of stream. Fields 4 and 5 keep their current values when absent, since only
    /// the lists are initialized here.
    /// </summary>
    public static QuestQueryResponse Deserialize(Stream stream, QuestQueryResponse instance)
    {
      if (instance.BaseQuestList == null)
        instance.BaseQuestList = new List<BaseQuest>();
      if (instance.DailyQuestList == null)
        instance.DailyQuestList = new List<DailyQuest>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte != -1)
        {
          switch (keyByte)
          {
            case 10:
              // The first error creates the object. A later one with the same key is read into the
              // existing object, so its fields overwrite or extend those already read.
              if (instance.Error == null)
              {
                instance.Error = ErrorMessage.DeserializeLengthDelimited(stream);
                continue;
              }
              ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
              continue;
            case 18:
              instance.BaseQuestList.Add(BaseQuest.DeserializeLengthDelimited(stream));
              continue;
            case 26:
              instance.DailyQuestList.Add(DailyQuest.DeserializeLengthDelimited(stream));
              continue;
            case 32:
              // The varint is read as unsigned and cast back. For example, -1 was written as
              // 0xFFFFFFFFFFFFFFFF and casts back to -1.
              instance.DailyQuestsSecondsRemaining = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 40:
              instance.LootboxAvailable = ProtocolParser.ReadBool(stream);
              continue;
            // Handles keys of other fields, keys longer than one byte, and known fields with an
            // unexpected wire type. Field 0 means a corrupt key; anything else is skipped
            // according to its wire type.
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

    public static QuestQueryResponse DeserializeLengthDelimited(Stream stream, QuestQueryResponse instance)
    {
      if (instance.BaseQuestList == null)
        instance.BaseQuestList = new List<BaseQuest>();
      if (instance.DailyQuestList == null)
        instance.DailyQuestList = new List<DailyQuest>();
      // The varint prefix gives the body size, and Position plus that size is where this message
      // must end exactly.
      long length = ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          // Overshooting means a nested reader ran past this message's bytes, which is treated as
          // corruption.
          if (stream.Position != limit)
            throw new ProtocolBufferException("Read past max limit");
          break;
        }
        int keyByte = stream.ReadByte();
        // End of stream inside the promised length is an error here, unlike in the unbounded
        // reader.
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if (instance.Error == null)
            {
              instance.Error = ErrorMessage.DeserializeLengthDelimited(stream);
              continue;
            }
            ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
            continue;
          case 18:
            instance.BaseQuestList.Add(BaseQuest.DeserializeLengthDelimited(stream));
            continue;
          case 26:
            instance.DailyQuestList.Add(DailyQuest.DeserializeLengthDelimited(stream));
            continue;
          case 32:
            instance.DailyQuestsSecondsRemaining = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.LootboxAvailable = ProtocolParser.ReadBool(stream);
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

    public static QuestQueryResponse DeserializeLength(Stream stream, int length, QuestQueryResponse instance)
    {
      if (instance.BaseQuestList == null)
        instance.BaseQuestList = new List<BaseQuest>();
      if (instance.DailyQuestList == null)
        instance.DailyQuestList = new List<DailyQuest>();
      // Needs a stream that reports Position; with a length of 0 the loop exits immediately.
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
            if (instance.Error == null)
            {
              instance.Error = ErrorMessage.DeserializeLengthDelimited(stream);
              continue;
            }
            ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
            continue;
          case 18:
            instance.BaseQuestList.Add(BaseQuest.DeserializeLengthDelimited(stream));
            continue;
          case 26:
            instance.DailyQuestList.Add(DailyQuest.DeserializeLengthDelimited(stream));
            continue;
          case 32:
            instance.DailyQuestsSecondsRemaining = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.LootboxAvailable = ProtocolParser.ReadBool(stream);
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
      return QuestQueryResponse.SerializeToBytes(this);
    }

    public static void Serialize(Stream stream, QuestQueryResponse instance)
    {
      // Scratch buffer from the parser's shared stack, used to measure each nested message before
      // its length prefix is written; it is pushed back at the end.
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      // A null error writes nothing, so the reader leaves Error null.
      if (instance.Error != null)
      {
        stream.WriteByte(10);
        memoryStream.SetLength(0L);
        ErrorMessage.Serialize(memoryStream, instance.Error);
        uint msLength = (uint) memoryStream.Length;
        ProtocolParser.WriteUInt32(stream, msLength);
        memoryStream.WriteTo(stream);
      }
      if (instance.BaseQuestList != null)
      {
        foreach (BaseQuest item in instance.BaseQuestList)
        {
          stream.WriteByte(18);
          memoryStream.SetLength(0L);
          BaseQuest.Serialize(memoryStream, item);
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      if (instance.DailyQuestList != null)
      {
        foreach (DailyQuest item in instance.DailyQuestList)
        {
          stream.WriteByte(26);
          memoryStream.SetLength(0L);
          DailyQuest.Serialize(memoryStream, item);
          uint msLength = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, msLength);
          memoryStream.WriteTo(stream);
        }
      }
      // Fields 4 and 5 are written even when they are 0 and false, so every serialized reply ends
      // with at least these four bytes.
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.DailyQuestsSecondsRemaining);
      stream.WriteByte(40);
      ProtocolParser.WriteBool(stream, instance.LootboxAvailable);
      ProtocolParser.Stack.Push(memoryStream);
    }

    /// <summary>
    /// Output has no length prefix, matching Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(QuestQueryResponse instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        QuestQueryResponse.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Serializes to an array first, since the varint length must come before the body.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, QuestQueryResponse instance)
    {
      byte[] byteArray = QuestQueryResponse.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) byteArray.Length);
      stream.Write(byteArray, 0, byteArray.Length);
    }
  }
}
