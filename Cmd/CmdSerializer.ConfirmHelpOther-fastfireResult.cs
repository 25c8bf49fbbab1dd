/*
 * Encodes and decodes several message classes in the protocol buffer wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one private static Write and one Read overload
 * per type, picked by overload resolution on the argument's static type. Write rejects any type
 * other than the exact class, emits known fields in ascending field number as a header followed by
 * a value, and nests sub-messages by calling the matching overload between StartSubItem and
 * EndSubItem. Write ends by replaying unknown fields kept from an earlier read. Read loops over
 * headers until the reader reports zero, dispatches on the field number, creates its target lazily
 * and registers it with NoteObject, and stores unrecognised fields as extension data. Read never
 * returns null: an empty message still yields a fresh object, and a non-null argument is filled in
 * place, so incoming values merge over the old ones.
 */
using System;
using System.Collections.Generic;
using Cmd;
public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
/// <summary>
/// ConfirmHelpOther has no known fields in this reader, so each field in the stream ends up as
/// extension data on the object and stays available for later output.
/// </summary>
private static Cmd.ConfirmHelpOther Read(Cmd.ConfirmHelpOther instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the loop; a
// positive result is the field number just read.
while ((fieldNumber=reader.ReadFieldHeader())>0) {
// The object is created on the first field rather than up front, so NoteObject registers it before
// any data is attached; every Read below repeats this lazy block in each case.
if (instance==null) {
Cmd.ConfirmHelpOther __obj__=new Cmd.ConfirmHelpOther();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
// With no switch, every field, whatever its number, is consumed here as extension data, which also
// moves the reader past the field's value before the next header is read.
reader.AppendExtensionData(instance);
}
// An empty message never enters the loop, so the object is created here instead; this is what
// guarantees a non-null result for the caller.
if (instance==null) {
Cmd.ConfirmHelpOther __obj__=new Cmd.ConfirmHelpOther();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.ConfirmHelpOther;
}
/// <summary>
/// Both fields are written unconditionally, even at zero, unlike most types further down, so a
/// reader always receives fields 1 and 2. Example: difficulty 3 and actionPointConsume 5 produce
/// the bytes 08 03 10 05, followed by any extension data.
/// </summary>
private static void Write(Cmd.DifficultyAction instance, ProtoBuf.ProtoWriter writer)
{
// Only the exact class passes; an instance of a derived class makes ThrowUnexpectedSubtype throw
// before anything reaches the writer.
if (instance.GetType()!=typeof(Cmd.DifficultyAction)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.DifficultyAction), instance.GetType());
}
global::Cmd.DifficultyAction __writer__=(global::Cmd.DifficultyAction)instance;
int val_difficulty_;
val_difficulty_=__writer__.difficulty;
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
// WriteInt32 uses the plain varint form, so a negative value is sign-extended to ten bytes;
// difficulty -1 costs ten bytes plus the one-byte header.
ProtoBuf.ProtoWriter.WriteInt32(val_difficulty_, writer);
int val_actionPointConsume_;
val_actionPointConsume_=__writer__.actionPointConsume;
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_actionPointConsume_, writer);
// Unknown fields stored on the object when it was read are written after the known ones, so they
// survive a read-modify-write round trip.
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// Fields may arrive in any order, and a repeated field number overwrites the earlier value because
/// each case assigns directly, so the last occurrence wins.
/// </summary>
private static Cmd.DifficultyAction Read(Cmd.DifficultyAction instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
// Every case repeats the lazy creation, because any of them may turn out to be the first field in
// the stream.
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.DifficultyAction __obj__=new Cmd.DifficultyAction();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DifficultyAction __reader__=(global::Cmd.DifficultyAction)instance;
// A field that never appears leaves the property untouched, so passing an existing instance keeps
// its old value for any missing field.
__reader__.difficulty=reader.ReadInt32();
break;
}
case 2:{
if (instance==null) {
Cmd.DifficultyAction __obj__=new Cmd.DifficultyAction();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DifficultyAction __reader__=(global::Cmd.DifficultyAction)instance;
__reader__.actionPointConsume=reader.ReadInt32();
break;
}
// Field numbers other than 1 and 2 are kept on the object as extension data rather than dropped.
default:{
if (instance==null) {
Cmd.DifficultyAction __obj__=new Cmd.DifficultyAction();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.DifficultyAction __obj__=new Cmd.DifficultyAction();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.DifficultyAction;
}
/// <summary>
/// Same layout as DifficultyAction with openInstance as field 2; both fields are emitted even at
/// zero, so openInstance 0 still costs the two bytes 10 00.
/// </summary>
private static void Write(Cmd.DifficultyInfo instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.DifficultyInfo)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.DifficultyInfo), instance.GetType());
}
global::Cmd.DifficultyInfo __writer__=(global::Cmd.DifficultyInfo)instance;
int val_difficulty_;
val_difficulty_=__writer__.difficulty;
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_difficulty_, writer);
int val_openInstance_;
val_openInstance_=__writer__.openInstance;
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_openInstance_, writer);
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// Mirrors the DifficultyAction reader: field 1 sets difficulty, field 2 sets openInstance, and
/// anything else becomes extension data.
/// </summary>
private static Cmd.DifficultyInfo Read(Cmd.DifficultyInfo instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.DifficultyInfo __obj__=new Cmd.DifficultyInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DifficultyInfo __reader__=(global::Cmd.DifficultyInfo)instance;
__reader__.difficulty=reader.ReadInt32();
break;
}
case 2:{
if (instance==null) {
Cmd.DifficultyInfo __obj__=new Cmd.DifficultyInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DifficultyInfo __reader__=(global::Cmd.DifficultyInfo)instance;
__reader__.openInstance=reader.ReadInt32();
break;
}
default:{
if (instance==null) {
Cmd.DifficultyInfo __obj__=new Cmd.DifficultyInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.DifficultyInfo __obj__=new Cmd.DifficultyInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.DifficultyInfo;
}
/// <summary>
/// Each scalar is written only when it differs from zero, and bagItem only when it is non-null, so
/// an all-default response writes no known fields. Example: donateType 0, no bagItem and addExp 50
/// with the rest zero writes only 20 32 for field 4.
/// </summary>
private static void Write(Cmd.DonateInfoRsp instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.DonateInfoRsp)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.DonateInfoRsp), instance.GetType());
}
global::Cmd.DonateInfoRsp __writer__=(global::Cmd.DonateInfoRsp)instance;
int val_donateType_;
val_donateType_=__writer__.donateType;
// Because zero is not sent, the receiver cannot tell zero from absent; on read such a field keeps
// whatever value the target object already holds.
if (val_donateType_!=default(int)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_donateType_, writer);
}
global::Cmd.BagItem val_bagItem;
val_bagItem=__writer__.bagItem;
if (val_bagItem!=null) {
// The nested bag item uses the length-delimited wire type, giving the tag byte 12 for field 2.
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
// StartSubItem and EndSubItem bracket the nested Write so the writer can place the bag item's byte
// length ahead of its body; each token must go back to its own EndSubItem in nesting order.
ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(val_bagItem, writer);
Write(val_bagItem, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
// The three counters use WriteInt64, so a value outside the int range such as 5000000000 is
// carried intact.
long val_addContribute_;
val_addContribute_=__writer__.addContribute;
if (val_addContribute_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_addContribute_, writer);
}
long val_addExp_;
val_addExp_=__writer__.addExp;
if (val_addExp_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_addExp_, writer);
}
long val_addFund_;
val_addFund_=__writer__.addFund;
if (val_addFund_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_addFund_, writer);
}
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// Fields 1, 3, 4 and 5 are plain assignments; field 2 is a nested BagItem read inside its own
/// length-limited region.
/// </summary>
private static Cmd.DonateInfoRsp Read(Cmd.DonateInfoRsp instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.DonateInfoRsp __obj__=new Cmd.DonateInfoRsp();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateInfoRsp __reader__=(global::Cmd.DonateInfoRsp)instance;
__reader__.donateType=reader.ReadInt32();
break;
}
case 2:{
if (instance==null) {
Cmd.DonateInfoRsp __obj__=new Cmd.DonateInfoRsp();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateInfoRsp __reader__=(global::Cmd.DonateInfoRsp)instance;
// StartSubItem reads the length prefix and limits the reader to those bytes, so the inner Read
// loop stops at that boundary; EndSubItem then returns to the outer message.
ProtoBuf.SubItemToken __sub__=ProtoBuf.ProtoReader.StartSubItem(reader);
// Passing the current bagItem means a second field 2 in the stream merges into the existing bag
// item instead of replacing it.
global::Cmd.BagItem __read__=Read(__reader__.bagItem, reader);
ProtoBuf.ProtoReader.EndSubItem(__sub__, reader);
// Read always returns an object, so when bagItem was null this stores the newly created item.
if (__read__!=null) {
__reader__.bagItem=__read__;
}
break;
}
case 3:{
if (instance==null) {
Cmd.DonateInfoRsp __obj__=new Cmd.DonateInfoRsp();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateInfoRsp __reader__=(global::Cmd.DonateInfoRsp)instance;
__reader__.addContribute=reader.ReadInt64();
break;
}
case 4:{
if (instance==null) {
Cmd.DonateInfoRsp __obj__=new Cmd.DonateInfoRsp();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateInfoRsp __reader__=(global::Cmd.DonateInfoRsp)instance;
__reader__.addExp=reader.ReadInt64();
break;
}
case 5:{
if (instance==null) {
Cmd.DonateInfoRsp __obj__=new Cmd.DonateInfoRsp();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateInfoRsp __reader__=(global::Cmd.DonateInfoRsp)instance;
__reader__.addFund=reader.ReadInt64();
break;
}
default:{
if (instance==null) {
Cmd.DonateInfoRsp __obj__=new Cmd.DonateInfoRsp();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.DonateInfoRsp __obj__=new Cmd.DonateInfoRsp();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.DonateInfoRsp;
}
/// <summary>
/// A string is written only when it is neither null nor empty, so both cases reach the receiver as
/// an absent field. Example: name "ab" becomes 0A 02 61 62.
/// </summary>
private static void Write(Cmd.DonateRecordMsg instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.DonateRecordMsg)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.DonateRecordMsg), instance.GetType());
}
global::Cmd.DonateRecordMsg __writer__=(global::Cmd.DonateRecordMsg)instance;
string val_name_;
val_name_=__writer__.name;
if (val_name_==null) {
}else{
if (val_name_=="") {
}else{
string val_name__=val_name_ as string;
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
// WriteString encodes UTF-8 behind a byte-length prefix, so a string with multi-byte characters
// gets a prefix larger than its Length.
ProtoBuf.ProtoWriter.WriteString(val_name__, writer);
}
}
}
string val_msg_;
val_msg_=__writer__.msg;
if (val_msg_==null) {
}else{
if (val_msg_=="") {
}else{
string val_msg__=val_msg_ as string;
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
ProtoBuf.ProtoWriter.WriteString(val_msg__, writer);
}
}
}
global::Cmd.BagItem val_bagItem;
val_bagItem=__writer__.bagItem;
if (val_bagItem!=null) {
// The bag item is field 3 in this message but field 2 in DonateInfoRsp; field numbers are local to
// each message type.
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(val_bagItem, writer);
Write(val_bagItem, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// name and msg are read as strings into fields 1 and 2, and field 3 is merged into the existing
/// bagItem as in DonateInfoRsp.
/// </summary>
private static Cmd.DonateRecordMsg Read(Cmd.DonateRecordMsg instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.DonateRecordMsg __obj__=new Cmd.DonateRecordMsg();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateRecordMsg __reader__=(global::Cmd.DonateRecordMsg)instance;
string __read__;
__read__=reader.ReadString();
// The guard keeps a null result from overwriting a name the object already holds.
if (__read__!=null) {
__reader__.name=__read__;
}
break;
}
case 2:{
if (instance==null) {
Cmd.DonateRecordMsg __obj__=new Cmd.DonateRecordMsg();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateRecordMsg __reader__=(global::Cmd.DonateRecordMsg)instance;
string __read__;
__read__=reader.ReadString();
if (__read__!=null) {
__reader__.msg=__read__;
}
break;
}
case 3:{
if (instance==null) {
Cmd.DonateRecordMsg __obj__=new Cmd.DonateRecordMsg();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.DonateRecordMsg __reader__=(global::Cmd.DonateRecordMsg)instance;
ProtoBuf.SubItemToken __sub__=ProtoBuf.ProtoReader.StartSubItem(reader);
global::Cmd.BagItem __read__=Read(__reader__.bagItem, reader);
ProtoBuf.ProtoReader.EndSubItem(__sub__, reader);
if (__read__!=null) {
__reader__.bagItem=__read__;
}
break;
}
default:{
if (instance==null) {
Cmd.DonateRecordMsg __obj__=new Cmd.DonateRecordMsg();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.DonateRecordMsg __obj__=new Cmd.DonateRecordMsg();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.DonateRecordMsg;
}
/// <summary>
/// Scalars and strings follow the skip-default rule, while the bagItem list is written as one
/// length-delimited field 7 per element in list order; a null or empty list writes nothing.
/// Example: two items give two separate 3A headers, each followed by its own length and body.
/// </summary>
private static void Write(Cmd.EmailContent instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.EmailContent)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.EmailContent), instance.GetType());
}
global::Cmd.EmailContent __writer__=(global::Cmd.EmailContent)instance;
long val_id_;
val_id_=__writer__.id;
if (val_id_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_id_, writer);
}
long val_cid_;
val_cid_=__writer__.cid;
if (val_cid_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_cid_, writer);
}
string val_sendName_;
val_sendName_=__writer__.sendName;
if (val_sendName_==null) {
}else{
if (val_sendName_=="") {
}else{
string val_sendName__=val_sendName_ as string;
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
ProtoBuf.ProtoWriter.WriteString(val_sendName__, writer);
}
}
}
string val_content_;
val_content_=__writer__.content;
if (val_content_==null) {
}else{
if (val_content_=="") {
}else{
string val_content__=val_content_ as string;
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
ProtoBuf.ProtoWriter.WriteString(val_content__, writer);
}
}
}
bool val_received_;
val_received_=__writer__.received;
// A bool is written only when true, as the byte 01 after header 28.
if (val_received_!=default(bool)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteBoolean(val_received_, writer);
}
long val_sendTime_;
val_sendTime_=__writer__.sendTime;
if (val_sendTime_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_sendTime_, writer);
}
System.Collections.Generic.List<global::Cmd.BagItem> val_bagItem_;
val_bagItem_=__writer__.bagItem;
if (val_bagItem_==null) {
}else{
System.Collections.Generic.List<global::Cmd.BagItem> __values__=val_bagItem_;
// Elements are not packed: every element repeats the field header, so the order on the wire is the
// list's order.
foreach (global::Cmd.BagItem val_bagItem__ in __values__)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
// Each element opens and closes its own sub-item, so every item carries its own length prefix.
ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(val_bagItem__, writer);
Write(val_bagItem__, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
}
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// Fields 1 to 6 are single values; field 7 is a repeated list whose consecutive elements are read
/// in one pass of the inner loop.
/// </summary>
private static Cmd.EmailContent Read(Cmd.EmailContent instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailContent __reader__=(global::Cmd.EmailContent)instance;
__reader__.id=reader.ReadInt64();
break;
}
case 2:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailContent __reader__=(global::Cmd.EmailContent)instance;
__reader__.cid=reader.ReadInt64();
break;
}
case 3:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailContent __reader__=(global::Cmd.EmailContent)instance;
string __read__;
__read__=reader.ReadString();
if (__read__!=null) {
__reader__.sendName=__read__;
}
break;
}
case 4:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailContent __reader__=(global::Cmd.EmailContent)instance;
string __read__;
__read__=reader.ReadString();
if (__read__!=null) {
__reader__.content=__read__;
}
break;
}
case 5:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailContent __reader__=(global::Cmd.EmailContent)instance;
__reader__.received=reader.ReadBoolean();
break;
}
case 6:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailContent __reader__=(global::Cmd.EmailContent)instance;
__reader__.sendTime=reader.ReadInt64();
break;
}
case 7:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailContent __reader__=(global::Cmd.EmailContent)instance;
System.Collections.Generic.List<global::Cmd.BagItem> __values__=__reader__.bagItem;
if (__values__==null) {
__values__=new System.Collections.Generic.List<global::Cmd.BagItem>();
}
// FieldNumber is the number of the header just read, 7 here, and is kept so the loop can test the
// following headers against it.
int __i__=reader.FieldNumber;
do {
System.Collections.Generic.List<global::Cmd.BagItem> __items__=__values__;
ProtoBuf.SubItemToken __sub__=ProtoBuf.ProtoReader.StartSubItem(reader);
// Each element is read from a null target, so every entry gets a new BagItem instead of merging
// into an earlier one.
global::Cmd.BagItem __read__=Read((global::Cmd.BagItem)null, reader);
ProtoBuf.ProtoReader.EndSubItem(__sub__, reader);
// Items are appended, so when the object's list already holds entries the new ones are added after
// them.
__items__.Add(__read__);
}while (reader.TryReadFieldHeader(__i__));
break;
}
default:{
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.EmailContent __obj__=new Cmd.EmailContent();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.EmailContent;
}
/// <summary>
/// Same pattern as EmailContent without the item list, with title at field 4 and the string
/// leftTime at field 6. Example: read and attachment both true with everything else default writes
/// 28 01 38 01.
/// </summary>
private static void Write(Cmd.EmailInfo instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.EmailInfo)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.EmailInfo), instance.GetType());
}
global::Cmd.EmailInfo __writer__=(global::Cmd.EmailInfo)instance;
long val_id_;
val_id_=__writer__.id;
if (val_id_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_id_, writer);
}
long val_cid_;
val_cid_=__writer__.cid;
if (val_cid_!=default(long)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt64(val_cid_, writer);
}
string val_sendName_;
val_sendName_=__writer__.sendName;
if (val_sendName_==null) {
}else{
if (val_sendName_=="") {
}else{
string val_sendName__=val_sendName_ as string;
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
ProtoBuf.ProtoWriter.WriteString(val_sendName__, writer);
}
}
}
string val_title_;
val_title_=__writer__.title;
if (val_title_==null) {
}else{
if (val_title_=="") {
}else{
string val_title__=val_title_ as string;
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
ProtoBuf.ProtoWriter.WriteString(val_title__, writer);
}
}
}
bool val_read_;
val_read_=__writer__.read;
if (val_read_!=default(bool)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteBoolean(val_read_, writer);
}
string val_leftTime_;
val_leftTime_=__writer__.leftTime;
if (val_leftTime_==null) {
}else{
if (val_leftTime_=="") {
}else{
string val_leftTime__=val_leftTime_ as string;
{
ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
ProtoBuf.ProtoWriter.WriteString(val_leftTime__, writer);
}
}
}
bool val_attachment_;
val_attachment_=__writer__.attachment;
if (val_attachment_!=default(bool)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteBoolean(val_attachment_, writer);
}
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// Each of the seven fields is assigned directly; strings are guarded against null and unknown
/// numbers become extension data.
/// </summary>
private static Cmd.EmailInfo Read(Cmd.EmailInfo instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailInfo __reader__=(global::Cmd.EmailInfo)instance;
__reader__.id=reader.ReadInt64();
break;
}
case 2:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailInfo __reader__=(global::Cmd.EmailInfo)instance;
__reader__.cid=reader.ReadInt64();
break;
}
case 3:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailInfo __reader__=(global::Cmd.EmailInfo)instance;
string __read__;
__read__=reader.ReadString();
if (__read__!=null) {
__reader__.sendName=__read__;
}
break;
}
case 4:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailInfo __reader__=(global::Cmd.EmailInfo)instance;
string __read__;
__read__=reader.ReadString();
if (__read__!=null) {
__reader__.title=__read__;
}
break;
}
case 5:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailInfo __reader__=(global::Cmd.EmailInfo)instance;
__reader__.read=reader.ReadBoolean();
break;
}
case 6:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailInfo __reader__=(global::Cmd.EmailInfo)instance;
string __read__;
__read__=reader.ReadString();
if (__read__!=null) {
__reader__.leftTime=__read__;
}
break;
}
case 7:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EmailInfo __reader__=(global::Cmd.EmailInfo)instance;
__reader__.attachment=reader.ReadBoolean();
break;
}
default:{
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.EmailInfo __obj__=new Cmd.EmailInfo();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.EmailInfo;
}
/// <summary>
/// All four ints are written only when non-zero, so an object with every field at zero writes no
/// known fields. Example: partId 2 and strength_lv 10 alone write 08 02 20 0A.
/// </summary>
private static void Write(Cmd.EquipmentShow instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.EquipmentShow)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.EquipmentShow), instance.GetType());
}
global::Cmd.EquipmentShow __writer__=(global::Cmd.EquipmentShow)instance;
int val_partId_;
val_partId_=__writer__.partId;
if (val_partId_!=default(int)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_partId_, writer);
}
int val_meshId_;
val_meshId_=__writer__.meshId;
if (val_meshId_!=default(int)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_meshId_, writer);
}
int val_matId_;
val_matId_=__writer__.matId;
if (val_matId_!=default(int)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_matId_, writer);
}
int val_strength_lv_;
val_strength_lv_=__writer__.strength_lv;
if (val_strength_lv_!=default(int)) {
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_strength_lv_, writer);
}
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// Fields 1 to 4 map to partId, meshId, matId and strength_lv, each read as a varint int.
/// </summary>
private static Cmd.EquipmentShow Read(Cmd.EquipmentShow instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.EquipmentShow __obj__=new Cmd.EquipmentShow();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EquipmentShow __reader__=(global::Cmd.EquipmentShow)instance;
__reader__.partId=reader.ReadInt32();
break;
}
case 2:{
if (instance==null) {
Cmd.EquipmentShow __obj__=new Cmd.EquipmentShow();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EquipmentShow __reader__=(global::Cmd.EquipmentShow)instance;
__reader__.meshId=reader.ReadInt32();
break;
}
case 3:{
if (instance==null) {
Cmd.EquipmentShow __obj__=new Cmd.EquipmentShow();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EquipmentShow __reader__=(global::Cmd.EquipmentShow)instance;
__reader__.matId=reader.ReadInt32();
break;
}
case 4:{
if (instance==null) {
Cmd.EquipmentShow __obj__=new Cmd.EquipmentShow();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.EquipmentShow __reader__=(global::Cmd.EquipmentShow)instance;
__reader__.strength_lv=reader.ReadInt32();
break;
}
default:{
if (instance==null) {
Cmd.EquipmentShow __obj__=new Cmd.EquipmentShow();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.EquipmentShow __obj__=new Cmd.EquipmentShow();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.EquipmentShow;
}
/// <summary>
/// costHonor is always written, even at zero, as in the Difficulty types; costHonor 0 produces 08
/// 00.
/// </summary>
private static void Write(Cmd.ExchangeHonorTreasureBox instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.ExchangeHonorTreasureBox)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ExchangeHonorTreasureBox), instance.GetType());
}
global::Cmd.ExchangeHonorTreasureBox __writer__=(global::Cmd.ExchangeHonorTreasureBox)instance;
int val_costHonor_;
val_costHonor_=__writer__.costHonor;
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
ProtoBuf.ProtoWriter.WriteInt32(val_costHonor_, writer);
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
/// <summary>
/// Only field 1 is known; it sets costHonor, and every other field is kept as extension data.
/// </summary>
private static Cmd.ExchangeHonorTreasureBox Read(Cmd.ExchangeHonorTreasureBox instance, ProtoBuf.ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber=reader.ReadFieldHeader())>0) {
switch (fieldNumber) {
case 1:{
if (instance==null) {
Cmd.ExchangeHonorTreasureBox __obj__=new Cmd.ExchangeHonorTreasureBox();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
global::Cmd.ExchangeHonorTreasureBox __reader__=(global::Cmd.ExchangeHonorTreasureBox)instance;
__reader__.costHonor=reader.ReadInt32();
break;
}
default:{
if (instance==null) {
Cmd.ExchangeHonorTreasureBox __obj__=new Cmd.ExchangeHonorTreasureBox();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
reader.AppendExtensionData(instance);
break;
}
}
}
if (instance==null) {
Cmd.ExchangeHonorTreasureBox __obj__=new Cmd.ExchangeHonorTreasureBox();
ProtoBuf.ProtoReader.NoteObject(__obj__, reader);
instance=__obj__;
}
return (object)instance as Cmd.ExchangeHonorTreasureBox;
}
/// <summary>
/// Writes two optional nested messages and a repeated list, all length-delimited: msg as field 1,
/// player as field 2 and each reward entry as field 3. Example: no msg, a player and two rewards
/// give one 12 header followed by two 1A headers, each with its own length prefix.
/// </summary>
private static void Write(Cmd.fastfireResult instance, ProtoBuf.ProtoWriter writer)
{
if (instance.GetType()!=typeof(Cmd.fastfireResult)) {
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.fastfireResult), instance.GetType());
}
global::Cmd.fastfireResult __writer__=(global::Cmd.fastfireResult)instance;
global::Cmd.Message val_msg_;
val_msg_=__writer__.msg;
// A null msg is left out entirely, so nothing marks its absence on the wire.
if (val_msg_!=null) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(val_msg_, writer);
Write(val_msg_, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
global::Cmd.Player val_player_;
val_player_=__writer__.player;
if (val_player_!=null) {
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(val_player_, writer);
// Resolves to the Write overload for Cmd.Player, which encodes the player inside the
// length-limited region just opened.
Write(val_player_, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
System.Collections.Generic.List<global::Cmd.TowerRewardInfo> val_rewardInfo_;
val_rewardInfo_=__writer__.rewardInfo;
if (val_rewardInfo_==null) {
}else{
System.Collections.Generic.List<global::Cmd.TowerRewardInfo> __values__=val_rewardInfo_;
// Reward entries are not packed; each repeats header 1A and is nested separately, preserving list
// order.
foreach (global::Cmd.TowerRewardInfo val_rewardInfo__ in __values__)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
ProtoBuf.SubItemToken token=ProtoBuf.ProtoWriter.StartSubItem(val_rewardInfo__, writer);
Write(val_rewardInfo__, writer);
ProtoBuf.ProtoWriter.EndSubItem(token, writer);
}
}
// Extension data goes last, after the reward list, as in every Write here.
ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
}
}
