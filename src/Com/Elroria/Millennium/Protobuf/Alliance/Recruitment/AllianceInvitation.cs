/*
 * Encodes two related recruitment messages in the protocol-buffer wire format with the SilentOrbit
 * ProtocolBuffers parser: an invitation holding an alliance id and a player id, and an update
 * notice that wraps such an invitation with an optional alliance name. Both classes follow one
 * pattern: the static Deserialize overloads create or take an instance and call one of three
 * readers. These stop at end of stream, at a length read as a varint prefix, or at a length the
 * caller supplies. The notice nests the invitation as a length-delimited field, so its readers
 * call the invitation's DeserializeLengthDelimited and its Serialize calls the invitation's
 * Serialize into a scratch stream. Decoding merges into the given instance, while Serialize
 * enforces the notice's required invitation.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace Com.Elroria.Millennium.Protobuf.Alliance.Recruitment {
  #region Messages

  [global::System.Serializable]
  public class AllianceInvitation: pb::IProtoBuf {

    /// <summary>
    /// Field 1, key byte 8 (varint); it is written even when zero.
    /// </summary>
    public long AllianceId;
    /// <summary>
    /// Field 2, key byte 16 (field 2 with varint wire type 0).
    /// </summary>
    public long PlayerId;

    public AllianceInvitation() {
    }

    /// <summary>
    /// Decodes into this instance, so an id missing from the buffer keeps its previous value.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation Deserialize(global::System.IO.Stream stream) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation();
      AllianceInvitation.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads a varint byte count first; this is the form in which the notice embeds an invitation.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation DeserializeLengthDelimited(global::System.IO.Stream stream) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation();
      AllianceInvitation.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// The caller supplies the body length, and no prefix is consumed.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation DeserializeLength(global::System.IO.Stream stream, int length) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation();
      AllianceInvitation.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation Deserialize(byte[] buffer) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation();
      using (var ms = new global::System.IO.MemoryStream(buffer))
      	Deserialize(ms, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation Deserialize(byte[] buffer, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
      	Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Loops until ReadByte reports end of stream, so any bytes after the message in the same
    /// stream would be read as more fields. An empty stream leaves both ids at 0.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation Deserialize(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // When a field appears twice, the later value wins.
          case 8:
            instance.AllianceId = (long)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.PlayerId = (long)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          // Keys other than 8 and 16 are decoded in full and their values skipped, so unknown
          // fields do not stop decoding. This includes field 1 or 2 sent with a non-varint wire
          // type.
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            // A field number of 0 cannot occur in valid data, so decoding stops with an exception.
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Turns the prefix into an absolute end offset. With the stream at position 20 and a one-byte
    /// prefix of 4, the stream moves to 21 and limit is 21 + 4 = 25. The stream must report
    /// Position.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation DeserializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance) {		long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
			    int keyByte = stream.ReadByte();
			    // Inside a bounded message, running out of data before the limit is an error.
			    if (keyByte == -1)
			        throw new global::System.IO.EndOfStreamException();
			    switch (keyByte)
			    {
			      case 8:
			        instance.AllianceId = (long)pb::ProtocolParser.ReadUInt64(stream);
			        continue;
			      case 16:
			        instance.PlayerId = (long)pb::ProtocolParser.ReadUInt64(stream);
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

			// A value that overran the limit means the prefix and the contents disagree. That is
			// reported rather than reading into the next message.
			if (stream.Position != limit)
			    throw new pb::ProtocolBufferException("Read past max limit");
        return instance;
		}
	
    /// <summary>
    /// Identical to the prefixed reader, except that the limit comes from the given length and no
    /// prefix is read.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation DeserializeLength(global::System.IO.Stream stream, int length, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance) {		long limit = stream.Position + length;
			while (stream.Position < limit)
			{
			    int keyByte = stream.ReadByte();
			    if (keyByte == -1)
			        throw new global::System.IO.EndOfStreamException();
			    switch (keyByte)
			    {
			      case 8:
			        instance.AllianceId = (long)pb::ProtocolParser.ReadUInt64(stream);
			        continue;
			      case 16:
			        instance.PlayerId = (long)pb::ProtocolParser.ReadUInt64(stream);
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
    /// Produces the bare body; ids 5 and 7 give the four bytes 8, 5, 16, 7.
    /// </summary>
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Both ids are always written as unsigned varints, so a negative id is cast to ulong and takes
    /// ten bytes.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance) {
      var ms = pb::ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.AllianceId);
      stream.WriteByte(16);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.PlayerId);
      pb::ProtocolParser.Stack.Push(ms);
    }

    public static byte[] SerializeToBytes(global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Writes the body length as a varint before the body, so ids 5 and 7 produce 4, 8, 5, 16, 7.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation instance) {
    	byte[] buffer = SerializeToBytes(instance);
    	pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
    	stream.Write(buffer, 0, buffer.Length);
    }
  }

  [global::System.Serializable]
  public class AllianceInviteUpdateNotice: pb::IProtoBuf {

    /// <summary>
    /// Field 1, key byte 10 (a length-delimited nested invitation). Serialize throws when it is
    /// null, though the readers leave it null if it is absent.
    /// </summary>
    public global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation InvitationParameters;
    /// <summary>
    /// Field 2, key byte 18 (UTF-8 string). It is optional and left out of the output when null.
    /// </summary>
    public string AllianceName;

    public AllianceInviteUpdateNotice() {
    }

    /// <summary>
    /// Decoding into this object merges a nested invitation into the one already held instead of
    /// replacing it.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice Deserialize(global::System.IO.Stream stream) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice();
      AllianceInviteUpdateNotice.Deserialize(stream, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice DeserializeLengthDelimited(global::System.IO.Stream stream) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice();
      AllianceInviteUpdateNotice.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice DeserializeLength(global::System.IO.Stream stream, int length) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice();
      AllianceInviteUpdateNotice.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice Deserialize(byte[] buffer) {
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance = new global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice();
      using (var ms = new global::System.IO.MemoryStream(buffer))
      	Deserialize(ms, instance);
      return instance;
    }

    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice Deserialize(byte[] buffer, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
      	Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads until end of stream, so the whole stream must be this one notice.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice Deserialize(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // The first time field 1 appears, a new invitation is built. Later occurrences update
          // the existing one, so an id missing from a later occurrence keeps its earlier value.
          case 10:
            if(instance.InvitationParameters == null)
              instance.InvitationParameters = global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation.DeserializeLengthDelimited(stream, instance.InvitationParameters);
            continue;
          case 18:
            instance.AllianceName = pb::ProtocolParser.ReadString(stream);
            continue;
          // Unrecognized keys are read in full, rejected if their field number is 0, and otherwise
          // have their values skipped.
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Converts the varint prefix into an absolute end position before looping; the stream must
    /// report Position.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice DeserializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance) {		long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
			    int keyByte = stream.ReadByte();
			    // Data ending before the limit means the prefix promised more bytes than the
			    // stream holds.
			    if (keyByte == -1)
			        throw new global::System.IO.EndOfStreamException();
			    switch (keyByte)
			    {
			      case 10:
			        if(instance.InvitationParameters == null)
			          instance.InvitationParameters = global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation.DeserializeLengthDelimited(stream, instance.InvitationParameters);
			        continue;
			      case 18:
			        instance.AllianceName = pb::ProtocolParser.ReadString(stream);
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

			// The last field crossed the declared end, so the prefix and contents disagree.
			if (stream.Position != limit)
			    throw new pb::ProtocolBufferException("Read past max limit");
        return instance;
		}
	
    /// <summary>
    /// Bounded by the current position plus the caller's length instead of a prefix.
    /// </summary>
    public static global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice DeserializeLength(global::System.IO.Stream stream, int length, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance) {		long limit = stream.Position + length;
			while (stream.Position < limit)
			{
			    int keyByte = stream.ReadByte();
			    if (keyByte == -1)
			        throw new global::System.IO.EndOfStreamException();
			    switch (keyByte)
			    {
			      case 10:
			        if(instance.InvitationParameters == null)
			          instance.InvitationParameters = global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation.DeserializeLengthDelimited(stream);
			        else
			          global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation.DeserializeLengthDelimited(stream, instance.InvitationParameters);
			        continue;
			      case 18:
			        instance.AllianceName = pb::ProtocolParser.ReadString(stream);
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
    /// Returns the notice body without a length prefix.
    /// </summary>
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Writes the required invitation as key 10, its length and its body, followed by the name when
    /// present.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance) {
      // The scratch stream holds the invitation body so its length can be written first.
      // AllianceInvitation.Serialize pops its own stream from the same stack, so this one stays
      // with this level until it is pushed back at the end.
      var ms = pb::ProtocolParser.Stack.Pop();
      // Checked before any byte goes to the target stream, so a missing invitation throws without
      // leaving partial output there.
      if(instance.InvitationParameters == null)
        throw new pb::ProtocolBufferException("InvitationParameters is required by the proto specification.");
      stream.WriteByte(10);
      // Resets the pooled stream, which may still hold bytes from an earlier use, so only this
      // invitation is measured and copied.
      ms.SetLength(0);
      global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInvitation.Serialize(ms, instance.InvitationParameters);
      // With ids 5 and 7 the invitation body is 4 bytes, so the output starts 10, 4, 8, 5, 16, 7.
      uint msLength = (uint)ms.Length;
      pb::ProtocolParser.WriteUInt32(stream, msLength);
      ms.WriteTo(stream);
      // A null name is left out entirely; with name "A" the output above continues 18, 1, 65.
      if (instance.AllianceName != null)
      {
        stream.WriteByte(18);
        pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.AllianceName));
      }
      pb::ProtocolParser.Stack.Push(ms);
    }

    /// <summary>
    /// Uses a fresh MemoryStream so that ToArray returns exactly this notice's bytes.
    /// </summary>
    public static byte[] SerializeToBytes(global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Serializes to an array first so its length can be written as the varint prefix;
    /// DeserializeLengthDelimited reads this form.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Millennium.Protobuf.Alliance.Recruitment.AllianceInviteUpdateNotice instance) {
    	byte[] buffer = SerializeToBytes(instance);
    	pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
    	stream.Write(buffer, 0, buffer.Length);
    }
  }

  #endregion

}

#endregion Designer generated code
