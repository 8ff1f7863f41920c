/*
 * A protobuf-net record in which fields 1 to 23 are serialized, while the two announcement flags
 * and the static button text are not. The ProtoMember tags fix the wire layout, so changing a tag
 * changes how stored settings decode.
 */
using System.ComponentModel;
using ProtoBuf;

namespace AssemblyCSharp
{
	/// <summary>
	/// 系统设置:声音、画质、屏蔽项、公告;声音、画质与屏蔽项存在服务器(10100014/10100015);与初值相同的不发
	/// </summary>
	[ProtoContract]
	public class SettingVO
	{
		// 用户中心按钮的文字
		public static string UserCenterTxtStr = "";

		/// <summary>
		/// DefaultValue must equal the initializer. Otherwise a value equal to the attribute is
		/// left out and decodes back to the initializer.
		/// </summary>
		[ProtoMember(1), DefaultValue(true)]
		public bool IsMusic = true;
		[ProtoMember(2), DefaultValue(1f)]
		public float Volume = 1f;
		[ProtoMember(3), DefaultValue(true)]
		public bool IsSound_Effect = true;
		[ProtoMember(4), DefaultValue(1f)]
		public float Effect_Volume = 1f;
		// 画质:1流畅 2平衡 3精美
		[ProtoMember(5), DefaultValue(2)]
		public int gameExpress = 2;
		[ProtoMember(6)]
		public bool IsAutoAdjustExpress = false;
		[ProtoMember(7)]
		public bool isFluency = false;
		[ProtoMember(8), DefaultValue(true)]
		public bool ShowAttack = true;

		[ProtoMember(9)]
		public bool isShieldWing = false;
		[ProtoMember(10)]
		public bool isShieldEffect = false;
		[ProtoMember(11)]
		public bool isShieldPet = false;
		[ProtoMember(12)]
		public bool isShieldRoleTitle = false;
		[ProtoMember(13)]
		public bool isShieldMonsterName = false;
		[ProtoMember(14)]
		public bool isShieldToolName = false;
		[ProtoMember(15)]
		public bool isShieldSelfEffect = false;
		[ProtoMember(16)]
		public bool isShieldMap = false;
		[ProtoMember(17)]
		public bool isShieldTalisman = false;
		[ProtoMember(18)]
		public bool isShieldIntensifyRing = false;
		[ProtoMember(19)]
		public bool isShieldMasterpiece = false;

		// 同屏玩家:全部屏蔽/显示5、10、20个
		[ProtoMember(20)]
		public bool isShieldAllPlayer = false;
		[ProtoMember(21)]
		public bool isShowFivePlayer = false;
		[ProtoMember(22)]
		public bool isShowTenPlayer = false;
		[ProtoMember(23), DefaultValue(true)]
		public bool isShowTwentyPlayer = true;

		/// <summary>
		/// These two flags have no ProtoMember, so they are not serialized and start as false in
		/// every new instance.
		/// </summary>
		public bool IsOpenAnnouncement = false;
		public bool isAnnounceFlash = false;
	}
}
