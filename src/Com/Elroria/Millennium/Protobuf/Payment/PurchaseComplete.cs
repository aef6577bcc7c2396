/*
 * Reads and writes the protocol buffer form of a purchase result. The fields are an optional
 * ErrorMessage on field 1, repeated Stat and Quantity entries on fields 2 and 3, an optional
 * OffersAvailableQueryResponse on field 4 and an int on field 5. Every reader first makes sure
 * both lists exist, then runs either an end-of-stream loop or a byte-limited loop. That loop
 * matches single-byte keys, merges nested messages into existing objects, appends list entries and
 * skips unknown fields. Serialize writes fields in field-number order, staging each nested message
 * in a borrowed MemoryStream so its length can go first.
 */
using System;
using System.Collections.Generic;

namespace Com.Elroria.Millennium.Protobuf.Payment {
  [global::System.Serializable]
  public class PurchaseComplete : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Null means absent; Serialize then writes no field 1.
    /// </summary>
    public Com.Elroria.Millennium.Protobuf.Payment.ErrorMessage Error;
    /// <summary>
    /// Each element travels as its own length-prefixed field-2 record. After any of the
    /// instance-taking readers runs, this list is non-null.
    /// </summary>
    public List<Com.Elroria.Millennium.Protobuf.Commons.Stat> StatList;
    /// <summary>
    /// Same layout as StatList but on field 3; also non-null after reading.
    /// </summary>
    public List<Com.Elroria.Millennium.Protobuf.Commons.Quantity> InventoryList;
    public Com.Elroria.Millennium.Protobuf.Payment.OffersAvailableQueryResponse OffersAvailable;
    /// <summary>
    /// Written as a varint on every Serialize, even when zero.
    /// </summary>
    public int PurchasedOfferWodId;
    
    public PurchaseComplete() {}
    
    public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      // Merges into this object: existing list entries are kept and new ones appended, and fields
      // missing from buffer keep their values.
      return PurchaseComplete.Deserialize(buffer, this);
    }
    
    public static PurchaseComplete Deserialize(global::System.IO.Stream stream) {
      PurchaseComplete instance = new PurchaseComplete();
      PurchaseComplete.Deserialize(stream, instance);
      return instance;
    }
    
    public static PurchaseComplete DeserializeLengthDelimited(global::System.IO.Stream stream) {
      PurchaseComplete instance = new PurchaseComplete();
      PurchaseComplete.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static PurchaseComplete DeserializeLength(global::System.IO.Stream stream, int length) {
      PurchaseComplete instance = new PurchaseComplete();
      PurchaseComplete.DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static PurchaseComplete Deserialize(byte[] buffer) {
      PurchaseComplete instance = new PurchaseComplete();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        PurchaseComplete.Deserialize(ms, instance);
      return instance;
    }
    
    public static PurchaseComplete Deserialize(byte[] buffer, PurchaseComplete instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        PurchaseComplete.Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// The lists are created empty before reading, so a message without field 2 or 3 gives empty
    /// lists rather than null. Keys 10, 18, 26 and 34 are fields 1 to 4 length-delimited, and 40 is
    /// field 5 as a varint. End of stream is the normal stop.
    /// </summary>
    public static PurchaseComplete Deserialize(global::System.IO.Stream stream, PurchaseComplete instance) {
      if (instance.StatList == null)
        instance.StatList = new List<Com.Elroria.Millennium.Protobuf.Commons.Stat>();
      if (instance.InventoryList == null)
        instance.InventoryList = new List<Com.Elroria.Millennium.Protobuf.Commons.Quantity>();
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte) {
          case 10:
            // A repeated field 1, or an Error already set on the instance, is merged into that
            // object rather than replaced.
            if (instance.Error == null)
              instance.Error = Com.Elroria.Millennium.Protobuf.Payment.ErrorMessage.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Payment.ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
            continue;
          case 18:
            // Each occurrence appends one element, so reading the same bytes twice into one
            // instance doubles the list.
            instance.StatList.Add(Com.Elroria.Millennium.Protobuf.Commons.Stat.DeserializeLengthDelimited(stream));
            continue;
          case 26:
            instance.InventoryList.Add(Com.Elroria.Millennium.Protobuf.Commons.Quantity.DeserializeLengthDelimited(stream));
            continue;
          case 34:
            // Merged into an existing OffersAvailable in the same way as Error.
            if (instance.OffersAvailable == null)
              instance.OffersAvailable = Com.Elroria.Millennium.Protobuf.Payment.OffersAvailableQueryResponse.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Payment.OffersAvailableQueryResponse.DeserializeLengthDelimited(stream, instance.OffersAvailable);
            continue;
          case 40:
            // Read as 64 bits and truncated to int, which restores negatives written
            // sign-extended.
            instance.PurchasedOfferWodId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Other keys, including multi-byte keys above field 15, are decoded from the byte
            // already read. Field 0 is rejected, and unknown fields are skipped so later fields
            // still line up.
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    
    public static PurchaseComplete DeserializeLengthDelimited(global::System.IO.Stream stream, PurchaseComplete instance) {
      // Sets up the lists, then reads the varint byte count that bounds DeserializeLength.
      if (instance.StatList == null)
        instance.StatList = new List<Com.Elroria.Millennium.Protobuf.Commons.Stat>();
      if (instance.InventoryList == null)
        instance.InventoryList = new List<Com.Elroria.Millennium.Protobuf.Commons.Quantity>();
      long len = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      return DeserializeLength(stream, (int)len, instance);
    }
    
    public static PurchaseComplete DeserializeLength(global::System.IO.Stream stream, int length, PurchaseComplete instance) {
      if (instance.StatList == null)
        instance.StatList = new List<Com.Elroria.Millennium.Protobuf.Commons.Stat>();
      if (instance.InventoryList == null)
        instance.InventoryList = new List<Com.Elroria.Millennium.Protobuf.Commons.Quantity>();
      // Needs a usable Position. From Position 100 with length 12 the limit is 112: stopping
      // exactly there ends the message, reading past it throws "Read past max limit", and end of
      // stream first throws EndOfStreamException.
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit)
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte) {
          case 10:
            // Same merge rule as the unbounded loop; the nested reader takes its own length
            // prefix, so it cannot run past its part of the stream.
            if (instance.Error == null)
              instance.Error = Com.Elroria.Millennium.Protobuf.Payment.ErrorMessage.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Payment.ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
            continue;
          case 18:
            // Appends, so entries already in the list stay in front of the ones read here.
            instance.StatList.Add(Com.Elroria.Millennium.Protobuf.Commons.Stat.DeserializeLengthDelimited(stream));
            continue;
          case 26:
            instance.InventoryList.Add(Com.Elroria.Millennium.Protobuf.Commons.Quantity.DeserializeLengthDelimited(stream));
            continue;
          case 34:
            if (instance.OffersAvailable == null)
              instance.OffersAvailable = Com.Elroria.Millennium.Protobuf.Payment.OffersAvailableQueryResponse.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Payment.OffersAvailableQueryResponse.DeserializeLengthDelimited(stream, instance.OffersAvailable);
            continue;
          case 40:
            instance.PurchasedOfferWodId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    
    public byte[] ToBytes() {
      return PurchaseComplete.SerializeToBytes(this);
    }
    
    public static void Serialize(global::System.IO.Stream stream, PurchaseComplete instance) {
      // A scratch stream is borrowed from the shared stack and pushed back at the end. Each nested
      // message is written there first because its length must precede its bytes.
      global::System.IO.MemoryStream msTemp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Error != null) {
        stream.WriteByte(10);
        // Cleared before each use so leftover bytes from an earlier field or a previous borrower
        // are not copied out.
        msTemp.SetLength(0);
        Com.Elroria.Millennium.Protobuf.Payment.ErrorMessage.Serialize(msTemp, instance.Error);
        uint length = (uint)msTemp.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
        msTemp.WriteTo(stream);
      }
      if (instance.StatList != null) {
        // Each element gets its own key byte 18 and length prefix: two Stats produce two field-2
        // records, and an empty or null list writes nothing.
        foreach (Com.Elroria.Millennium.Protobuf.Commons.Stat i in instance.StatList) {
          stream.WriteByte(18);
          msTemp.SetLength(0);
          Com.Elroria.Millennium.Protobuf.Commons.Stat.Serialize(msTemp, i);
          uint length = (uint)msTemp.Length;
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
          msTemp.WriteTo(stream);
        }
      }
      if (instance.InventoryList != null) {
        // Same per-element framing with key 26 for each Quantity.
        foreach (Com.Elroria.Millennium.Protobuf.Commons.Quantity i in instance.InventoryList) {
          stream.WriteByte(26);
          msTemp.SetLength(0);
          Com.Elroria.Millennium.Protobuf.Commons.Quantity.Serialize(msTemp, i);
          uint length = (uint)msTemp.Length;
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
          msTemp.WriteTo(stream);
        }
      }
      // Written only when set, framed through msTemp like Error.
      if (instance.OffersAvailable != null) {
        stream.WriteByte(34);
        msTemp.SetLength(0);
        Com.Elroria.Millennium.Protobuf.Payment.OffersAvailableQueryResponse.Serialize(msTemp, instance.OffersAvailable);
        uint length = (uint)msTemp.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
        msTemp.WriteTo(stream);
      }
      // Example: with Error and OffersAvailable null, both lists empty and PurchasedOfferWodId 7,
      // the whole output is 28 07.
      stream.WriteByte(40);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.PurchasedOfferWodId);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
    }
    
    public static byte[] SerializeToBytes(PurchaseComplete instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        PurchaseComplete.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Serializes to an array so its length is known, then writes that length as a varint ahead of
    /// the bytes; DeserializeLengthDelimited reads this form.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, PurchaseComplete instance) {
      byte[] buffer = PurchaseComplete.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
