using System;
using System.IO;
using Cmd;
using ProtoBuf.Meta;
using Xunit;

/// <summary>
/// The protocol model as DHAppManager uses it (ProtoBufSerialize / ProtoBufDeserialize through one
/// new CmdSerializer()), checked against the bytes protobuf-net's own RuntimeTypeModel writes.
/// </summary>
public class CmdSerializerTests
{
	static readonly CmdSerializer builder = new CmdSerializer();

	static byte[] Serialize(TypeModel model, object msg)
	{
		MemoryStream ms = new MemoryStream();
		model.Serialize(ms, msg);
		return ms.ToArray();
	}

	static T Deserialize<T>(T instance, byte[] bytes)
	{
		builder.Deserialize(new MemoryStream(bytes), instance, instance.GetType());
		return instance;
	}

	/// <summary>Same bytes as RuntimeTypeModel, and the same bytes again after a read into a fresh instance.</summary>
	static byte[] AssertRoundTrip<T>(T msg) where T : new()
	{
		byte[] bytes = Serialize(builder, msg);
		Assert.Equal(Serialize(RuntimeTypeModel.Create(), msg), bytes);
		Assert.Equal(bytes, Serialize(builder, Deserialize(new T(), bytes)));
		return bytes;
	}

	/// <summary>A class added to Cmd: repeated nested Device, each with a required id and a nested Position.</summary>
	[Fact]
	public void BattleRefreshDevice_RoundTrip_WritesRequiredZeroId()
	{
		BattleRefreshDevice msg = new BattleRefreshDevice();
		BattleRefreshDevice.Device first = new BattleRefreshDevice.Device { id = 0, resTypeId = 4, status = 1 };
		first.position = new Position { x = 3f, y = 4f };
		msg.deviceArr.Add(first);
		msg.deviceArr.Add(new BattleRefreshDevice.Device { id = 9 });

		byte[] bytes = AssertRoundTrip(msg);

		Assert.Equal(new byte[] { 0x0A, 0x12, 0x08, 0x00, 0x10, 0x04 }, bytes[..6]);
		BattleRefreshDevice back = Deserialize(new BattleRefreshDevice(), bytes);
		Assert.Equal(2, back.deviceArr.Count);
		Assert.Equal(4f, back.deviceArr[0].position.y);
		Assert.Equal(9, back.deviceArr[1].id);
	}

	/// <summary>A Write/Read added to CmdSerializer: packed repeated int, nested and repeated Position.</summary>
	[Fact]
	public void BattleBeHittedByClient_RoundTrip_PacksCidArray()
	{
		BattleBeHittedByClient msg = new BattleBeHittedByClient { sid = 7, combo_number = 2 };
		msg.hitterPos = new Position { x = 1.5f, y = -2f };
		msg.be_hitter_cid_arr.Add(300);
		msg.be_hitter_cid_arr.Add(-1);
		msg.srcPosArr.Add(new Position { x = 5f });
		msg.targetPosArr.Add(new Position { y = 6f });

		byte[] bytes = AssertRoundTrip(msg);

		BattleBeHittedByClient back = Deserialize(new BattleBeHittedByClient(), bytes);
		Assert.Equal(new[] { 300, -1 }, back.be_hitter_cid_arr);
		Assert.Equal(-2f, back.hitterPos.y);
		Assert.Equal(6f, back.targetPosArr[0].y);
	}

	/// <summary>Fields the class does not know are kept on read and written back after the known ones.</summary>
	[Fact]
	public void UnknownField_SurvivesReadAndRewrite()
	{
		BattleBeHittedByClient msg = new BattleBeHittedByClient { sid = 7 };
		byte[] known = Serialize(builder, msg);
		byte[] unknown = { 0x78, 0x2A, 0x82, 0x01, 0x02, 0x6F, 0x6B }; // field 15 = 42, field 16 = "ok"
		byte[] input = new byte[known.Length + unknown.Length];
		known.CopyTo(input, 0);
		unknown.CopyTo(input, known.Length);

		BattleBeHittedByClient back = Deserialize(new BattleBeHittedByClient(), input);

		Assert.Equal(7, back.sid);
		Assert.Equal(input, Serialize(builder, back));
	}
}
