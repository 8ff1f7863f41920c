/*
 * Every request goes out on the default connection, and every reply handler is registered in the
 * constructor. body returns null for a nonzero error code; handlers then stop, though a few first
 * reset window flags. Shared state lives in MountAndPetDataCenter: _petDetailInfoDic maps pet id
 * to list info, currentVO holds one pet's detail, and currentSelectPet is the id most requests
 * send. Handlers update whichever copies hold the pet, then sendList and sendInfo rebroadcast.
 * Skill, luck, fuse progress and mix replies go straight to open window singletons.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 宠物:列表、详情、出战、改名、放生、守护、培育、炼魂、融合,宠物技能的学习、抄写、选择与技能书合成。
/// 操作的回复带着变化,记到 MountAndPetDataCenter 后通知界面
/// </summary>
public class PetProxy : Proxy
{
	public static string NAME = "PetProxy";
	IConnection con;

	public PetProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400501", rGetPetList);
		MsgUtil.addEventListener("51400502", rGetPetInfo);
		MsgUtil.addEventListener("51400503", rFightOrSitePet);
		MsgUtil.addEventListener("51400504", rAddSkill);
		MsgUtil.addEventListener("51400505", rChangePetName);
		MsgUtil.addEventListener("51400506", rFreePetLife);
		MsgUtil.addEventListener("51400507", rGetPetGrowUp);
		MsgUtil.addEventListener("51400508", rPromotoPetGrowUp);
		MsgUtil.addEventListener("51400509", rFusePet);
		MsgUtil.addEventListener("51400510", rCreateSkill);
		MsgUtil.addEventListener("51400512", rMixBook);
		MsgUtil.addEventListener("51400513", rGetLuck);
		MsgUtil.addEventListener("51400514", rGetPetSoul);
		MsgUtil.addEventListener("51400515", rUpdatePetSoul);
		MsgUtil.addEventListener("51400522", rFuseAdd);
		MsgUtil.addEventListener("51400523", rSendProtect);
	}

	/// <summary>
	/// Unlike ChangeNameProxy, no alert is shown. Null also comes back when the body does not
	/// deserialise to T.
	/// </summary>
	private static T body<T>(object evt) where T : class
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return null;
		return MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(T)) as T;
	}

	/// <summary>
	/// Read at each use, so a request carries whichever pet is selected when it is sent.
	/// </summary>
	private static long selected
	{
		get { return MountAndPetDataCenter.currentSelectPet; }
	}

	// 列表有变:按 MountAndPetDataCenter 的宠物重新显示
	private void sendList()
	{
		// Sends a new list of the dictionary's info objects under the name rGetPetLIst, which
		// subscribers must match letter for letter.
		SendNotification("rGetPetLIst", new List<object>(MountAndPetDataCenter._petDetailInfoDic.Values));
	}

	// 详情有变:重新显示当前宠物
	private void sendInfo(long id)
	{
		// Nothing is sent unless the changed pet is the one whose detail is held, so changes to
		// other pets refresh only the list.
		if (MountAndPetDataCenter.currentVO != null && MountAndPetDataCenter.currentVO.petID == id)
			SendNotification("rGetPetInfo", MountAndPetDataCenter.currentVO);
	}

	public void sGetPetList()
	{
		con.sendMsg(new BaseCmd(11400501));
	}

	private void rGetPetList(object evt)
	{
		Proto51400501 msg = body<Proto51400501>(evt);
		if (msg == null) return;
		// The whole dictionary is replaced, and a repeated beast_id keeps the later entry. A
		// selection that is no longer in the list falls back to 0, while currentVO is left as it
		// is.
		MountAndPetDataCenter._petDetailInfoDic.Clear();
		foreach (ProtoBaseBeastInfo info in msg.beast_list)
			MountAndPetDataCenter._petDetailInfoDic[info.beast_id] = info;
		if (!MountAndPetDataCenter._petDetailInfoDic.ContainsKey(selected))
			MountAndPetDataCenter.currentSelectPet = 0;
		sendList();
	}

	public void sGetPetInfo()
	{
		if (selected == 0) return;
		Proto11400502 msg = new Proto11400502();
		msg.beast_id = selected;
		con.sendMsg<Proto11400502>(msg);
	}

	private void rGetPetInfo(object evt)
	{
		Proto51400502 msg = body<Proto51400502>(evt);
		if (msg == null) return;
		// The detail replaces currentVO whatever pet is selected and is always announced, since
		// sendInfo would compare against the old detail.
		MountAndPetDataCenter.currentVO = toVO(msg.beast);
		SendNotification("rGetPetInfo", MountAndPetDataCenter.currentVO);
	}

	/// <summary>
	/// Field names differ between the two types (crit to crite, life_soul to liftSoul and others),
	/// so follow this list when adding fields.
	/// </summary>
	public static PetDetailInfoVO toVO(ProtoBeastInfo b)
	{
		PetDetailInfoVO vo = new PetDetailInfoVO();
		vo.petID = b.beast_id;
		vo.petName = b.beast_name;
		vo.petTypeID = b.beast_sort;
		vo.beastAbility = b.ability;
		vo.beastGrowth = b.growth;
		vo.beastLevel = b.beast_level;
		vo.skill_block = b.skill_block;
		vo.skillList = b.skill_set;
		vo.actionState = b.action_state;
		vo.is_guard = b.guard;
		vo.attack = b.attack;
		vo.hit = b.hit;
		vo.crite = b.crit;
		vo.growgrowth_attack = b.growth_attack;
		vo.growth_hit = b.growth_hit;
		vo.growth_crit = b.growth_crit;
		vo.skySoul = b.sky_soul;
		vo.earthSoul = b.earth_soul;
		vo.liftSoul = b.life_soul;
		vo.skySoulValue = b.sky_value;
		vo.earthSoulValue = b.earth_value;
		vo.lifeSoulValue = b.life_value;
		vo.conbine_value = b.conbine_value;
		vo.total_value = b.total_value;
		vo.ability_trans_rate = b.ability_trans_rate;
		return vo;
	}

	public void sFightOrSitePet()
	{
		Proto11400503 msg = new Proto11400503();
		msg.beast_id = selected;
		con.sendMsg<Proto11400503>(msg);
	}

	// 出战/休息:只有一只宠物出战,它站到主角身边跟着主角,休息的收回
	private void rFightOrSitePet(object evt)
	{
		Proto51400503 msg = body<Proto51400503>(evt);
		if (msg == null) return;
		foreach (ProtoBaseBeastInfo info in MountAndPetDataCenter._petDetailInfoDic.Values)
			info.action_state = info.beast_id == msg.beast_id ? msg.action_state : (msg.action_state == 1 ? 0 : info.action_state);
		if (MountAndPetDataCenter.currentVO != null)
			MountAndPetDataCenter.currentVO.actionState = MountAndPetDataCenter.currentVO.petID == msg.beast_id ? msg.action_state : 0;
		// The scene pet is always removed and is re-added only for state 1; that lookup needs the
		// pet to be in the dictionary, so the list must be loaded first.
		ThingUtil.removeMyPet();
		if (msg.action_state == 1)
			ThingUtil.addMyPet(petData(MountAndPetDataCenter._petDetailInfoDic[msg.beast_id]));
		sendList();
		sendInfo(msg.beast_id);
	}

	// 场景里宠物的数据:模型为宠物种类的模型(坐骑资源里)
	private static PetData petData(ProtoBaseBeastInfo info)
	{
		PetData data = new PetData();
		data.roleId = info.beast_id;
		data.nickname = info.beast_name;
		data.ability = info.ability;
		data.growth_lvl = info.beast_growth;
		// The model id is read from the pet config at path <beast_sort>.modelID, so sort 7 gives
		// 7.modelID; the category is mounts.
		data.srcCid = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), info.beast_sort + ".modelID");
		data.category = "mounts";
		return data;
	}

	public void sAddSkill(Proto11400504 msg)
	{
		con.sendMsg<Proto11400504>(msg);
	}

	// 学会技能:同一技能换成新等级,否则加在后面
	private void rAddSkill(object evt)
	{
		Proto51400504 msg = body<Proto51400504>(evt);
		PetDetailInfoVO vo = MountAndPetDataCenter.currentVO;
		// Replies for a pet other than the held detail are ignored, and the dictionary entry is
		// not touched.
		if (msg == null || vo == null || vo.petID != msg.beast_id) return;
		// Skills [a lv1, b lv2] with a reply of a lv2 become [a lv2, b lv2] in the same order; a
		// reply for a new skill c appends it.
		int index = vo.skillList.FindIndex(s => s.skill_id == msg.skill.skill_id);
		if (index >= 0)
			vo.skillList[index] = msg.skill;
		else
			vo.skillList.Add(msg.skill);
		sendInfo(msg.beast_id);
		if (PetSkillPanel.instance != null)
			PetSkillPanel.instance.PlayEffect(msg.skill.skill_id);
	}

	public void sChangePetName(string name)
	{
		Proto11400505 msg = new Proto11400505();
		msg.beast_id = selected;
		msg.name = name;
		con.sendMsg<Proto11400505>(msg);
	}

	private void rChangePetName(object evt)
	{
		// Sent before the error check, so the rename button is enabled again even when the rename
		// fails.
		SendNotification("enableChangeNameBtn");
		Proto51400505 msg = body<Proto51400505>(evt);
		if (msg == null) return;
		ProtoBaseBeastInfo info;
		// Both the list entry and the held detail get the new name, each only if present.
		if (MountAndPetDataCenter._petDetailInfoDic.TryGetValue(msg.beast_id, out info))
			info.beast_name = msg.name;
		if (MountAndPetDataCenter.currentVO != null && MountAndPetDataCenter.currentVO.petID == msg.beast_id)
			MountAndPetDataCenter.currentVO.petName = msg.name;
		sendList();
		sendInfo(msg.beast_id);
	}

	public void sFreePetLife()
	{
		Proto11400506 msg = new Proto11400506();
		msg.beast_id = selected;
		con.sendMsg<Proto11400506>(msg);
	}

	private void rFreePetLife(object evt)
	{
		Proto51400506 msg = body<Proto51400506>(evt);
		if (msg == null) return;
		// No sendInfo is needed: if the freed pet was selected its detail has just been cleared,
		// and otherwise the held detail is unchanged.
		removePet(msg.beast_id);
		sendList();
	}

	private void removePet(long id)
	{
		// Selection and detail are cleared by comparing with the selected id, not with currentVO's
		// id.
		MountAndPetDataCenter._petDetailInfoDic.Remove(id);
		if (selected == id)
		{
			MountAndPetDataCenter.currentSelectPet = 0;
			MountAndPetDataCenter.currentVO = null;
		}
	}

	public void sSendProtect(Proto11400523 msg)
	{
		con.sendMsg<Proto11400523>(msg);
	}

	private void rSendProtect(object evt)
	{
		Proto51400523 msg = body<Proto51400523>(evt);
		if (msg == null) return;
		ProtoBaseBeastInfo info;
		if (MountAndPetDataCenter._petDetailInfoDic.TryGetValue(msg.beast, out info))
			info.guard = msg.action;
		if (MountAndPetDataCenter.currentVO != null && MountAndPetDataCenter.currentVO.petID == msg.beast)
			MountAndPetDataCenter.currentVO.is_guard = msg.action;
		sendList();
		sendInfo(msg.beast);
	}

	public void sGetPetGrowUp()
	{
		if (selected == 0) return;
		Proto11400507 msg = new Proto11400507();
		msg.beast_id = selected;
		con.sendMsg<Proto11400507>(msg);
	}

	private void rGetPetGrowUp(object evt)
	{
		Proto51400507 msg = body<Proto51400507>(evt);
		if (msg == null) return;
		PetGrowUpVO vo = growUpVO(msg.beast_id, msg.growth_level, msg.growth_value);
		SendNotification("rGetPetGrowUp", vo);
	}

	/// <summary>
	/// Fills name and type from the list entry when the pet is known, and writes the level back
	/// into that entry so the list shows it. For an unknown id those fields keep their defaults.
	/// </summary>
	private PetGrowUpVO growUpVO(long id, int level, int value)
	{
		PetGrowUpVO vo = new PetGrowUpVO();
		vo.petID = id;
		vo.growth_level = level;
		vo.growth_value = value;
		ProtoBaseBeastInfo info;
		if (MountAndPetDataCenter._petDetailInfoDic.TryGetValue(id, out info))
		{
			vo.petName = info.beast_name;
			vo.petTypeID = info.beast_sort;
			info.beast_growth = level;
		}
		return vo;
	}

	public void sPromotoPetGrowUp()
	{
		Proto11400508 msg = new Proto11400508();
		msg.beast_id = selected;
		con.sendMsg<Proto11400508>(msg);
	}

	private void rPromotoPetGrowUp(object evt)
	{
		Proto51400508 msg = body<Proto51400508>(evt);
		if (msg == null) return;
		PetGrowUpVO vo = growUpVO(msg.beast_id, msg.growth_level, msg.growth_value);
		vo.success_flag = msg.success_flag;
		vo.change_value = msg.change_value;
		vo.upgrade_flag = msg.upgrade_flag;
		// The held detail's growth follows the new level, but no list or detail notification is
		// sent; only rPromotoPetGrowUp carries the result.
		if (MountAndPetDataCenter.currentVO != null && MountAndPetDataCenter.currentVO.petID == msg.beast_id)
			MountAndPetDataCenter.currentVO.beastGrowth = msg.growth_level;
		SendNotification("rPromotoPetGrowUp", vo);
	}

	public void sGetPetSoul()
	{
		if (selected == 0) return;
		Proto11400514 msg = new Proto11400514();
		msg.beast_id = selected;
		con.sendMsg<Proto11400514>(msg);
	}

	private void rGetPetSoul(object evt)
	{
		Proto51400514 msg = body<Proto51400514>(evt);
		if (msg == null) return;
		PetSoulVO vo = new PetSoulVO();
		vo.sky_soul = msg.sky_soul;
		vo.sky_value = msg.sky_value;
		vo.earth_soul = msg.earth_soul;
		vo.earth_value = msg.earth_value;
		vo.life_soul = msg.life_soul;
		vo.life_value = msg.life_value;
		SendNotification("rGetPetSoul", vo);
	}

	public void sUpdatePetSoul(int soulType)
	{
		Proto11400515 msg = new Proto11400515();
		msg.beast_id = selected;
		msg.soul_type = soulType;
		msg.auto_buy = MountAndPetDataCenter.petForgeSoulAutoBuy;
		con.sendMsg<Proto11400515>(msg);
	}

	private void rUpdatePetSoul(object evt)
	{
		Proto51400515 msg = body<Proto51400515>(evt);
		if (msg == null)
		{
			// A failed refine clears the playing-effect flag and sends no notification.
			petUtils.isPlayingSoulEffect = false;
			return;
		}
		PetSoulVO vo = new PetSoulVO();
		vo.sky_soul = msg.sky_soul;
		vo.sky_value = msg.sky_value;
		vo.earth_soul = msg.earth_soul;
		vo.earth_value = msg.earth_value;
		vo.life_soul = msg.life_soul;
		vo.life_value = msg.life_value;
		vo.soul_type = msg.soul_type;
		vo.refine_flag = msg.refine_flag;
		vo.refine_value = msg.refine_value;
		vo.upgrade_flag = msg.upgrade_flag;
		PetDetailInfoVO info = MountAndPetDataCenter.currentVO;
		if (info != null)
		{
			// currentVO, whichever pet it holds, gets the new soul levels; its soul values are not
			// changed.
			info.skySoul = msg.sky_soul;
			info.earthSoul = msg.earth_soul;
			info.liftSoul = msg.life_soul;
		}
		SendNotification("rUpdatePetSoul", vo);
	}

	public void sFusePet(Hashtable ht)
	{
		Proto11400509 msg = new Proto11400509();
		// combine_flag must be a boxed int and both beast ids boxed longs. A missing key unboxes
		// null and throws NullReferenceException, and a wrong box type throws
		// InvalidCastException.
		msg.combine_flag = (int)ht["combine_flag"];
		msg.main_beast = (long)ht["main_beast"];
		msg.sub_beast = (long)ht["sub_beast"];
		con.sendMsg<Proto11400509>(msg);
	}

	// 融合:副宠没了,主宠换成新的详情
	private void rFusePet(object evt)
	{
		Proto51400509 msg = body<Proto51400509>(evt);
		if (msg == null)
		{
			SendNotification("rRemoveFusePet");
			return;
		}
		// The sub pet leaves the dictionary, which clears selection and detail if it was selected.
		// The main pet's entry takes the new ability and growth, while currentVO is not replaced
		// here.
		removePet(msg.sub_beast);
		PetDetailInfoVO vo = toVO(msg.beast);
		ProtoBaseBeastInfo info;
		if (MountAndPetDataCenter._petDetailInfoDic.TryGetValue(vo.petID, out info))
		{
			info.ability = vo.beastAbility;
			info.beast_growth = vo.beastGrowth;
		}
		SendNotification("rFusePetSuss");
		SendNotification("rFusePet", vo);
		sendList();
	}

	// 查看融合进度(amount 为 0)
	public void sFuseAdd(long petId)
	{
		Proto11400522 msg = new Proto11400522();
		msg.beast = petId;
		// Reuses the buy message and its reply. Only beast is set; the other fields keep their
		// defaults.
		sFuseBuy(msg);
	}

	public void sFuseBuy(Proto11400522 msg)
	{
		con.sendMsg<Proto11400522>(msg);
	}

	private void rFuseAdd(object evt)
	{
		Proto51400522 msg = body<Proto51400522>(evt);
		if (msg == null) return;
		// The add window gets the whole reply. The fuse panel's progress updates only when its
		// first slot holds this pet.
		if (PetFuseAddWindow.instance != null)
			PetFuseAddWindow.instance.SetData(msg);
		if (PetFuse.instance != null && PetFuse.instance.fuseItem1 != null && PetFuse.instance.fuseItem1.isHaveValue
			&& PetFuse.instance.fuseItem1.currentVO.petID == msg.beast)
			PetFuse.instance.SetProgressData(msg.conbine_value, msg.total_value);
	}

	public void sCreateSkill(Proto11400510 msg)
	{
		con.sendMsg<Proto11400510>(msg);
	}

	// 抄出的技能书:抄书窗口显示,可以再抄、重新选择
	private void rCreateSkill(object evt)
	{
		GetSkillWindow win = GetSkillWindow.instance;
		// canSend is reset before the error check, so the window can send again after a failed
		// copy.
		if (win != null)
			win.canSend = true;
		Proto51400510 msg = body<Proto51400510>(evt);
		if (msg == null || win == null) return;
		win.isChoose = false;
		win.luckNum = msg.lucky;
		win.SetData(msg);
	}

	public void sChoosePetSkill(Proto11400511 msg)
	{
		con.sendMsg<Proto11400511>(msg);
	}

	public void sGetLuck()
	{
		con.sendMsg(new BaseCmd(11400513));
	}

	private void rGetLuck(object evt)
	{
		Proto51400513 msg = body<Proto51400513>(evt);
		if (msg == null || GetSkillWindow.instance == null) return;
		GetSkillWindow.instance.luckNum = msg.lucky;
		GetSkillWindow.instance.SetLuckData(msg);
	}

	public void sMixBook(Proto11400512 msg)
	{
		con.sendMsg<Proto11400512>(msg);
	}

	// 合成出技能书:材料上放特效,弹出合成成功
	private void rMixBook(object evt)
	{
		MixSkillWindow win = MixSkillWindow.instance;
		// As in rCreateSkill, canSend is reset even on failure.
		if (win != null)
			win.canSend = true;
		Proto51400512 msg = body<Proto51400512>(evt);
		if (msg == null) return;
		if (win != null)
		{
			win.PlayEffect();
			MixDataCenter.Instance.GetNeed();
		}
		// The success window opens even when the mix window is closed; its id is set first.
		MixSuccess.id = msg.skill_book_id;
		MixSuccess.instance.ShowWindow();
	}
}
