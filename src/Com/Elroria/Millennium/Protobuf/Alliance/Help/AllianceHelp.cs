/*
 * Reads and writes one alliance help record in the protocol-buffer wire format through the
 * SilentOrbit ProtocolBuffers parser. The record holds a member id and name, plus up to four
 * optional nested messages: a help bar and research, building and hospital tasks. Every
 * Deserialize overload ends in one of three readers, which differ only in how they find the end of
 * the message: end of stream, a varint length prefix read first, or a length the caller passes.
 * The readers merge into the instance they are given, so a nested message already present is
 * updated in place. Serialize writes fields in field-number order and borrows a scratch stream
 * from the parser's shared stack to measure each nested message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace Com.Elroria.Millennium.Protobuf.Alliance.Help {
  #region Messages

  [global::System.Serializable]
  public class AllianceHelp: pb::IProtoBuf {

    /// <summary>
    /// Field 1, key byte 8 (field 1 shifted left three bits, with varint wire type 0). The value
    /// travels as an unsigned varint and is cast back to long, so a negative id such as -1 becomes
    /// 2^64-1 on the wire and takes ten bytes.
    /// </summary>
    public long AllianceMemberId;
    /// <summary>
    /// Field 2, key byte 18 (length-delimited UTF-8). Serialize throws when this is null, but none
    /// of the readers check that it arrived.
    /// </summary>
    public string AllianceMemberName;
    /// <summary>
    /// Fields 3 to 6 (keys 26, 34, 42 and 50) are optional nested messages, and Serialize leaves a
    /// null one out of the output.
    /// </summary>
    public global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar HelpBar;
    public global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask ResearchTask;
    public global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask BuildingTask;
    public global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask HospitalsTask;

    public AllianceHelp() {
    }

    /// <summary>
    /// Decodes into this object rather than a new one, so fields absent from the buffer keep their
    /// current values.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp Deserialize(global::System.IO.Stream stream) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp();
      AllianceHelp.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the message body, which is the form
    /// SerializeLengthDelimited produces.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp DeserializeLengthDelimited(global::System.IO.Stream stream) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp();
      AllianceHelp.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// For callers that already know the body size from their own framing; no prefix is read.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp DeserializeLength(global::System.IO.Stream stream, int length) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp();
      AllianceHelp.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp Deserialize(byte[] buffer) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp();
      using (var ms = new global::System.IO.MemoryStream(buffer))
      	Deserialize(ms, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp Deserialize(byte[] buffer, global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
      	Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads until ReadByte reports end of data, so the stream must hold this message and nothing
    /// after it. An empty stream yields an instance whose fields are all at their defaults.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp Deserialize(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Keys are matched as single bytes, which works here because a field number up to 15
          // together with its wire type fits in one byte. A known field number that arrives with a
          // different wire type falls to the default branch and is skipped.
          case 8:
            instance.AllianceMemberId = (long)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.AllianceMemberName = pb::ProtocolParser.ReadString(stream);
            continue;
          case 26:
            // If a nested field occurs again, it is merged into the existing object, as protobuf
            // does for embedded messages. Scalars such as the id simply take the last value read.
            if(instance.HelpBar == null)
              instance.HelpBar = global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar.DeserializeLengthDelimited(stream, instance.HelpBar);
            continue;
          case 34:
            if(instance.ResearchTask == null)
              instance.ResearchTask = global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask.DeserializeLengthDelimited(stream, instance.ResearchTask);
            continue;
          case 42:
            if(instance.BuildingTask == null)
              instance.BuildingTask = global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask.DeserializeLengthDelimited(stream, instance.BuildingTask);
            continue;
          case 50:
            if(instance.HospitalsTask == null)
              instance.HospitalsTask = global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask.DeserializeLengthDelimited(stream, instance.HospitalsTask);
            continue;
          // Any other key is decoded in full, starting from the byte already read, so multi-byte
          // keys for field numbers above 15 are handled. Its value is then skipped according to
          // its wire type.
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            // Field number 0 is never valid in the wire format, so it signals corrupt or
            // misaligned input rather than an unknown field.
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Reads the varint prefix, then adds the current position to turn it into an absolute end
    /// offset. For example, a prefix of 5 read from position 0 leaves the stream at 1, so limit is
    /// 6. The stream must support Position.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp DeserializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance) {		long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
			    int keyByte = stream.ReadByte();
			    // Running out of data before the limit is an error here, unlike the unbounded
			    // reader, where end of stream is the normal stop.
			    if (keyByte == -1)
			        throw new global::System.IO.EndOfStreamException();
			    switch (keyByte)
			    {
			      case 8:
			        instance.AllianceMemberId = (long)pb::ProtocolParser.ReadUInt64(stream);
			        continue;
			      case 18:
			        instance.AllianceMemberName = pb::ProtocolParser.ReadString(stream);
			        continue;
			      case 26:
			        if(instance.HelpBar == null)
			          instance.HelpBar = global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar.DeserializeLengthDelimited(stream, instance.HelpBar);
			        continue;
			      case 34:
			        if(instance.ResearchTask == null)
			          instance.ResearchTask = global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask.DeserializeLengthDelimited(stream, instance.ResearchTask);
			        continue;
			      case 42:
			        if(instance.BuildingTask == null)
			          instance.BuildingTask = global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask.DeserializeLengthDelimited(stream, instance.BuildingTask);
			        continue;
			      case 50:
			        if(instance.HospitalsTask == null)
			          instance.HospitalsTask = global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask.DeserializeLengthDelimited(stream, instance.HospitalsTask);
			        continue;
			      default:
			        pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
			        uint field = key.Field;
			        if (field == 0)
			          throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
			        pb::ProtocolParser.SkipKey(stream, key);
			        continue;
			    }
			  }

			// A field whose value ran past the limit leaves the position beyond it. That is
			// reported rather than silently consuming bytes of whatever follows.
			if (stream.Position != limit)
			    throw new pb::ProtocolBufferException("Read past max limit");
        return instance;
		}
	
    /// <summary>
    /// Same loop as the prefixed reader, but the end is the current position plus the given length;
    /// position 10 and length 4 give limit 14.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp DeserializeLength(global::System.IO.Stream stream, int length, global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance) {		long limit = stream.Position + length;
			while (stream.Position < limit)
			{
			    int keyByte = stream.ReadByte();
			    if (keyByte == -1)
			        throw new global::System.IO.EndOfStreamException();
			    switch (keyByte)
			    {
			      case 8:
			        instance.AllianceMemberId = (long)pb::ProtocolParser.ReadUInt64(stream);
			        continue;
			      case 18:
			        instance.AllianceMemberName = pb::ProtocolParser.ReadString(stream);
			        continue;
			      case 26:
			        if(instance.HelpBar == null)
			          instance.HelpBar = global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar.DeserializeLengthDelimited(stream, instance.HelpBar);
			        continue;
			      case 34:
			        if(instance.ResearchTask == null)
			          instance.ResearchTask = global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask.DeserializeLengthDelimited(stream, instance.ResearchTask);
			        continue;
			      case 42:
			        if(instance.BuildingTask == null)
			          instance.BuildingTask = global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask.DeserializeLengthDelimited(stream, instance.BuildingTask);
			        continue;
			      case 50:
			        if(instance.HospitalsTask == null)
			          instance.HospitalsTask = global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask.DeserializeLengthDelimited(stream, instance.HospitalsTask);
			        continue;
			      default:
			        pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
			        uint field = key.Field;
			        if (field == 0)
			          throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
			        pb::ProtocolParser.SkipKey(stream, key);
			        continue;
			    }
			  }

			if (stream.Position != limit)
			    throw new pb::ProtocolBufferException("Read past max limit");
        return instance;
		}
	
    /// <summary>
    /// Returns only the message body, without a length prefix.
    /// </summary>
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Fields 1 and 2 are always written, so a zero id still costs two bytes. Each non-null nested
    /// message follows as its key, a varint length, then its body.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance) {
      // A nested body's length must be written before the body itself, so each one is first
      // serialized into this borrowed scratch stream to measure it. The stream goes back on the
      // shared stack at the end for reuse.
      var ms = pb::ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.AllianceMemberId);
      if (instance.AllianceMemberName == null)
        throw new pb::ProtocolBufferException("AllianceMemberName is required by the proto specification.");
      stream.WriteByte(18);
      pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.AllianceMemberName));
      if(instance.HelpBar != null)
      {
        stream.WriteByte(26);
        // Clearing the scratch stream is required; otherwise the previous nested message's bytes
        // would be counted and copied again.
        ms.SetLength(0);
        global::Com.Elroria.Millennium.Protobuf.Alliance.Help.HelpBar.Serialize(ms, instance.HelpBar);
        // For example, a 3-byte HelpBar body produces 26, then 3, then the three body bytes.
        uint msLength = (uint)ms.Length;
        pb::ProtocolParser.WriteUInt32(stream, msLength);
        ms.WriteTo(stream);

      }
      if(instance.ResearchTask != null)
      {
        stream.WriteByte(34);
        ms.SetLength(0);
        global::Com.Elroria.Millennium.Protobuf.Research.ResearchTask.Serialize(ms, instance.ResearchTask);
        uint msLength = (uint)ms.Length;
        pb::ProtocolParser.WriteUInt32(stream, msLength);
        ms.WriteTo(stream);

      }
      if(instance.BuildingTask != null)
      {
        stream.WriteByte(42);
        ms.SetLength(0);
        global::Com.Elroria.Millennium.Protobuf.Building.BuildingTask.Serialize(ms, instance.BuildingTask);
        uint msLength = (uint)ms.Length;
        pb::ProtocolParser.WriteUInt32(stream, msLength);
        ms.WriteTo(stream);

      }
      if(instance.HospitalsTask != null)
      {
        stream.WriteByte(50);
        ms.SetLength(0);
        global::Com.Elroria.Millennium.Protobuf.Military.HospitalsTask.Serialize(ms, instance.HospitalsTask);
        uint msLength = (uint)ms.Length;
        pb::ProtocolParser.WriteUInt32(stream, msLength);
        ms.WriteTo(stream);

      }
      pb::ProtocolParser.Stack.Push(ms);
    }

    /// <summary>
    /// A fresh MemoryStream is used so that ToArray returns exactly the bytes of this message.
    /// </summary>
    public static byte[] SerializeToBytes(global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// The body is serialized to an array first because its length is needed for the varint prefix.
    /// This is the framing that DeserializeLengthDelimited and the nested-field readers expect.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Help.AllianceHelp instance) {
    	byte[] buffer = SerializeToBytes(instance);
    	pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
    	stream.Write(buffer, 0, buffer.Length);
    }
  }

  #endregion

}

#endregion Designer generated code
