/*
 * Serializers that turn a group of Cmd message objects into protobuf wire data and back, through
 * protobuf-net's ProtoWriter and ProtoReader. Each Write method first rejects subclass instances.
 * It then emits each field with a non-default value, in field-number order, and finishes by
 * appending any retained extension data. Nested messages are written as length-delimited sub-items
 * bracketed by StartSubItem/EndSubItem, and overload resolution on the static field type picks the
 * matching Write or Read for the nested type. Each Read method loops over field headers until the
 * reader reports the end of the current message, creating the target object on first use. It
 * merges nested messages into instances already present and keeps unrecognised fields as extension
 * data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
 /// <summary>
 /// When obj is non-null, fields are merged into it rather than into a fresh instance, so callers
 /// can pass an existing object to update it.
 /// </summary>
 private static Cmd.fastfireResult Read(Cmd.fastfireResult obj, ProtoBuf.ProtoReader source)
 {
  int num;
  // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends the loop;
  // every field number is handled by the switch or the default branch.
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  // The instance is created lazily and registered with the reader via NoteObject before any of its
  // fields are filled in.
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fastfireResult(), source);}
Cmd.fastfireResult rtn = obj;
// The current msg is handed to the nested Read so that a second occurrence of field 1 merges into
// the same Message instead of discarding the first.
Cmd.Message val = obj.msg;
// StartSubItem restricts the reader to the length-prefixed nested message; the matching EndSubItem
// must run after the nested Read to move the reader back to the outer message.
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
Cmd.Message newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
// The field is replaced only when the nested Read produced an object; otherwise the existing value
// is left alone.
if (!object.ReferenceEquals(newObj, null)) {rtn.msg = newObj;}
   break;
    }
    case 2: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fastfireResult(), source);}
Cmd.fastfireResult rtn = obj;
Cmd.Player val = obj.player;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
Cmd.Player newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
if (!object.ReferenceEquals(newObj, null)) {rtn.player = newObj;}
   break;
    }
    case 3: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fastfireResult(), source);}
List<global::Cmd.TowerRewardInfo> list = obj.rewardInfo ?? new List<global::Cmd.TowerRewardInfo>();
// The current field number is saved so the do/while below can keep consuming back-to-back entries
// of the same repeated field.
int fieldNumber = source.FieldNumber;
do
{
List<global::Cmd.TowerRewardInfo> items = list;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
// Passing null makes every list element a fresh object, so repeated entries are appended rather
// than merged.
Cmd.TowerRewardInfo newObj = Read((Cmd.TowerRewardInfo) null, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
items.Add(newObj);}
while (source.TryReadFieldHeader(fieldNumber));
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fastfireResult(), source);}
// Unknown field numbers are stored on the object so that Write can emit them again through
// AppendExtensionData.
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  // A message with no fields at all still yields a new default instance, never null.
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fastfireResult(), source);}
return obj;
 }
 private static void Write(Cmd.FestivalInfo obj, ProtoBuf.ProtoWriter dest)
 {
  // Only the exact declared type is accepted; an instance of a subclass throws, since its extra
  // members would not be written.
  if (obj.GetType() != typeof(Cmd.FestivalInfo)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.FestivalInfo), obj.GetType());}
int val = obj.activityId;
// A zero activityId writes nothing. A value of 7 writes the tag byte 8, that is (1 << 3) | 0 for
// varint, followed by 7.
if (val != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(val, dest);
}
// Extension data collected by an earlier Read is written last, after the known fields.
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.FestivalInfo Read(Cmd.FestivalInfo obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FestivalInfo(), source);}
// If field 1 appears more than once, each ReadInt32 overwrites the previous value, so the last one
// wins.
obj.activityId = source.ReadInt32();
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FestivalInfo(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FestivalInfo(), source);}
return obj;
 }
 private static void Write(Cmd.FinishMission obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.FinishMission)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.FinishMission), obj.GetType());}
int val = obj.id;
if (val != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(val, dest);
}
Cmd.Player player = obj.player;
if (player != null)
{
// WireType.String here means length-delimited; StartSubItem/EndSubItem handle the length prefix
// around the nested Player bytes.
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(player, dest);
Write(player, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
List<global::Cmd.Award> objList = obj.award;
if (objList != null)
{
// Each element becomes its own field 3 entry. A null or empty list writes nothing, and Read then
// leaves award untouched.
foreach (global::Cmd.Award award in objList)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(award, dest);
Write(award, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}}
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.FinishMission Read(Cmd.FinishMission obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishMission(), source);}
// An absent field 1 leaves id at whatever the object already held, which is 0 for a fresh
// instance, matching the skip of zero on write.
obj.id = source.ReadInt32();
   break;
    }
    case 2: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishMission(), source);}
Cmd.FinishMission rtn = obj;
Cmd.Player val = obj.player;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
Cmd.Player newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
// As with the other nested fields, an existing player is passed in so repeated field 2 entries
// merge.
if (!object.ReferenceEquals(newObj, null)) {rtn.player = newObj;}
   break;
    }
    case 3: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishMission(), source);}
List<global::Cmd.Award> list = obj.award ?? new List<global::Cmd.Award>();
int fieldNumber = source.FieldNumber;
do
{
List<global::Cmd.Award> items = list;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
// Each Award is read into a new instance and appended in wire order.
Cmd.Award newObj = Read((Cmd.Award) null, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
items.Add(newObj);}
while (source.TryReadFieldHeader(fieldNumber));
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishMission(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishMission(), source);}
return obj;
 }
 private static void Write(Cmd.FinishTalk obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.FinishTalk)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.FinishTalk), obj.GetType());}
int val = obj.id;
// Zero ids are omitted, so a FinishTalk with id 0 serialises to an empty body.
if (val != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(val, dest);
}
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.FinishTalk Read(Cmd.FinishTalk obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishTalk(), source);}
obj.id = source.ReadInt32();
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishTalk(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FinishTalk(), source);}
return obj;
 }
 private static void Write(Cmd.fireResultInfo obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.fireResultInfo)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.fireResultInfo), obj.GetType());}
Cmd.Message val = obj.msg;
if (val != null)
{
// Unlike fastfireResult, this type's rewardInfo is a single nested message, so field 3 is written
// at most once.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
Write(val, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
Cmd.Player player = obj.player;
if (player != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(player, dest);
Write(player, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
Cmd.TowerRewardInfo rewardInfo = obj.rewardInfo;
if (rewardInfo != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(rewardInfo, dest);
Write(rewardInfo, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.fireResultInfo Read(Cmd.fireResultInfo obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fireResultInfo(), source);}
Cmd.fireResultInfo rtn = obj;
Cmd.Message val = obj.msg;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
Cmd.Message newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
if (!object.ReferenceEquals(newObj, null)) {rtn.msg = newObj;}
   break;
    }
    case 2: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fireResultInfo(), source);}
Cmd.fireResultInfo rtn = obj;
Cmd.Player val = obj.player;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
Cmd.Player newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
if (!object.ReferenceEquals(newObj, null)) {rtn.player = newObj;}
   break;
    }
    case 3: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fireResultInfo(), source);}
Cmd.fireResultInfo rtn = obj;
Cmd.TowerRewardInfo val = obj.rewardInfo;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
// The existing rewardInfo is passed in, so several field 3 entries merge into one TowerRewardInfo
// instead of forming a list.
Cmd.TowerRewardInfo newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
if (!object.ReferenceEquals(newObj, null)) {rtn.rewardInfo = newObj;}
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fireResultInfo(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.fireResultInfo(), source);}
return obj;
 }
 private static void Write(Cmd.FunctionInfo obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.FunctionInfo)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.FunctionInfo), obj.GetType());}
int val = obj.id;
if (val != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(val, dest);
}
string name = obj.name;
// Both null and empty strings are skipped, so an empty name does not survive a round trip as "",
// and the read side keeps the new object's default.
if (!object.ReferenceEquals(name, null) && name != "")
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(name, dest);
}
string detail = obj.detail;
if (!object.ReferenceEquals(detail, null) && detail != "")
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(detail, dest);
}
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.FunctionInfo Read(Cmd.FunctionInfo obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionInfo(), source);}
obj.id = source.ReadInt32();
   break;
    }
    case 2: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionInfo(), source);}
Cmd.FunctionInfo rtn = obj;
string val = source.ReadString();
// ReadString's result is stored only when it is non-null; otherwise the previous name is kept.
if (!object.ReferenceEquals(val, null)) {rtn.name = val;}
   break;
    }
    case 3: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionInfo(), source);}
Cmd.FunctionInfo rtn = obj;
string val = source.ReadString();
// detail follows the same rule as name: a null result leaves the field unchanged.
if (!object.ReferenceEquals(val, null)) {rtn.detail = val;}
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionInfo(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionInfo(), source);}
return obj;
 }
 private static void Write(Cmd.FunctionStatus obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.FunctionStatus)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.FunctionStatus), obj.GetType());}
int val = obj.id;
if (val != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(val, dest);
}
// Field 2 is only written when status is non-zero, so readers cannot tell an explicit 0 from an
// absent value.
int status = obj.status;
if (status != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(status, dest);
}
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.FunctionStatus Read(Cmd.FunctionStatus obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionStatus(), source);}
obj.id = source.ReadInt32();
   break;
    }
    case 2: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionStatus(), source);}
// ReadInt32 assumes varint encoding for field 2; a different wire type is not checked here.
obj.status = source.ReadInt32();
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionStatus(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.FunctionStatus(), source);}
return obj;
 }
 private static void Write(Cmd.GetActionPointPriceRsp obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.GetActionPointPriceRsp)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetActionPointPriceRsp), obj.GetType());}
int val = obj.currentCount;
if (val != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(val, dest);
}
// The nested price and msg fields (2 and 3) sit between the integer fields, and writing keeps
// ascending field-number order: 1, 2, 3, 4, 5.
Cmd.Price price = obj.price;
if (price != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(price, dest);
Write(price, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
Cmd.Message msg = obj.msg;
if (msg != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(msg, dest);
Write(msg, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
// addPoint and buyCount are omitted at 0. For example, addPoint 5 with buyCount 0 writes only
// field 4.
int addPoint = obj.addPoint;
if (addPoint != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(addPoint, dest);
}
int buyCount = obj.buyCount;
if (buyCount != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(buyCount, dest);
}
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.GetActionPointPriceRsp Read(Cmd.GetActionPointPriceRsp obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetActionPointPriceRsp(), source);}
obj.currentCount = source.ReadInt32();
   break;
    }
    case 2: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetActionPointPriceRsp(), source);}
Cmd.GetActionPointPriceRsp rtn = obj;
Cmd.Price val = obj.price;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
// The nested Read merges into the current price when one is already set.
Cmd.Price newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
if (!object.ReferenceEquals(newObj, null)) {rtn.price = newObj;}
   break;
    }
    case 3: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetActionPointPriceRsp(), source);}
Cmd.GetActionPointPriceRsp rtn = obj;
Cmd.Message val = obj.msg;
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
Cmd.Message newObj = Read(val, source);
ProtoBuf.ProtoReader.EndSubItem(tok, source);
if (!object.ReferenceEquals(newObj, null)) {rtn.msg = newObj;}
   break;
    }
    case 4: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetActionPointPriceRsp(), source);}
// Fields 4 and 5 are plain integers and overwrite any earlier value.
obj.addPoint = source.ReadInt32();
   break;
    }
    case 5: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetActionPointPriceRsp(), source);}
obj.buyCount = source.ReadInt32();
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetActionPointPriceRsp(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetActionPointPriceRsp(), source);}
return obj;
 }
 private static void Write(Cmd.GetCombatAward obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.GetCombatAward)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetCombatAward), obj.GetType());}
// Field 1 is written only for a non-zero activityId, so a zero request serialises with no fields.
int val = obj.activityId;
if (val != default(int))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(val, dest);
}
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
 private static Cmd.GetCombatAward Read(Cmd.GetCombatAward obj, ProtoBuf.ProtoReader source)
 {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
   switch (num)
   {
    case 1: {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetCombatAward(), source);}
// When the stream omits field 1, activityId stays at the object's current value.
obj.activityId = source.ReadInt32();
   break;
    }
    default:
    {
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetCombatAward(), source);}
source.AppendExtensionData(obj);
    break;
    }
   }
  }
  if (obj == null) {ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GetCombatAward(), source);}
return obj;
 }
 private static void Write(Cmd.GetCombatAwardRsp obj, ProtoBuf.ProtoWriter dest)
 {
  if (obj.GetType() != typeof(Cmd.GetCombatAwardRsp)) {TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetCombatAwardRsp), obj.GetType());}
// All five fields of this response are nested messages, each written only when non-null and each
// delegated to the Write overload for its type.
Cmd.Message val = obj.msg;
if (val != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
Write(val, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
Cmd.Player player = obj.player;
if (player != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(player, dest);
Write(player, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
// bag, combatActivity and activity use field numbers 3 to 5 with the same length-delimited
// sub-item pattern as msg and player.
Cmd.HallRspForOpenBag bag = obj.bag;
if (bag != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(bag, dest);
Write(bag, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
Cmd.RspCombatActivity combatActivity = obj.combatActivity;
if (combatActivity != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(combatActivity, dest);
Write(combatActivity, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
Cmd.RspActivityInfo activity = obj.activity;
if (activity != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(activity, dest);
Write(activity, dest);
ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
// Any extension data kept on this response is appended after field 5.
ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
 }
}
