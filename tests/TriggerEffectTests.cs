/*
 * Checks each TriggerEffect_ wrapper of RMScript through the string the recording RandomMap keeps
 * for it: the effect name, then the parameters in the order they were set, written as
 * Name(Key=Value, ...). Each test calls the wrappers and then compares the whole list of kept
 * effects.
 */
using System.Linq;
using Xunit;

public class TriggerEffectTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this initializer runs the RandomMap
	/// constructor and empties Effects before every test. No trigger is created, so each effect's
	/// Trigger stays null, and ToString does not print Trigger.
	/// </summary>
	private RMScript m_Script = new RMScript();

	/// <summary>
	/// The comparison covers the whole sequence in order, so an extra, missing or reordered effect
	/// or parameter fails the test.
	/// </summary>
	private static void AssertKept(params string[] expected) {
		Assert.Equal(expected, RandomMap.Effects.Select(effect => effect.ToString()));
	}

	[Fact]
	public void QuestEffects() {
		m_Script.TriggerEffect_QuestVarEcho("qv");
		m_Script.TriggerEffect_QuestVarModify("qv", "inc", 2);
		m_Script.TriggerEffect_QuestVarSet("qv", 3);
		m_Script.TriggerEffect_QuestObjectiveFail(4, "obj");
		m_Script.TriggerEffect_QuestObjectiveComplete(5, "obj");
		m_Script.TriggerEffect_CounterAddTimer("timer", 1, 60, "msg", 6);
		m_Script.TriggerEffect_FireEvent(7);
		AssertKept(
			"Quest Var Echo(QVName=qv)",
			"Quest Var Modify(QVName=qv, Oper=inc, Value=2)",
			"Quest Var Set(QVName=qv, Value=3)",
			"Quest Objective : Fail(QuestID=4, ObjectiveName=obj)",
			"Quest Objective : Complete(QuestID=5, ObjectiveName=obj)",
			"Counter:Add Timer(Name=timer, Start=1, Stop=60, Msg=msg, Event=6)",
			"Fire Event(EventID=7)");
	}

	[Fact]
	public void AIAndArmyEffects() {
		// The army is kept as "player,army", here "1,2". Floats use the invariant culture, so
		// 30.5f prints as 30.5 and 12f prints as 12.
		m_Script.TriggerEffect_AICreateDefendPlan(1, 2, "plan", "pos", 30.5f, 5, 12f);
		m_Script.TriggerEffect_AIFunc(1, "fn", 3);
		m_Script.TriggerEffect_ArmyBuildBuilding(1, 2, "House", "pos");
		m_Script.TriggerEffect_ArmyFlash(1, 2, 1.5f);
		m_Script.TriggerEffect_ArmyConvert(1, 2, 3);
		m_Script.TriggerEffect_ArmyMove(1, 2, "pos", "true");
		// The overload with the extra argument adds an EventID parameter after AttackMove; the
		// other leaves it out.
		m_Script.TriggerEffect_ArmyMove(1, 2, "pos", "false", 9);
		// Without a heading, Deploy still writes Heading=0 before Clear.
		m_Script.TriggerEffect_ArmyDeploy(1, 2, "Spearman", "pos", 4, "true");
		m_Script.TriggerEffect_ArmyDeploy(1, 2, "Spearman", "pos", 4, 90, "false");
		m_Script.TriggerEffect_ArmySetStance(1, 2, "defensive");
		AssertKept(
			"AI Create Defend Plan(SrcArmy=1,2, PlanName=plan, Area=pos, EngageRange=30.5, EvaluationFrequency=5, GatherDistance=12)",
			"AI Func(PlayerID=1, FnName=fn, Parameter=3)",
			"Army Build Building(SrcArmy=1,2, ProtoUnit=House, DstPoint=pos)",
			"Army Flash(SrcArmy=1,2, Duration=1.5)",
			"Army Convert(SrcArmy=1,2, PlayerID=3)",
			"Army Move(SrcArmy=1,2, DstPoint=pos, AttackMove=true)",
			"Army Move(SrcArmy=1,2, DstPoint=pos, AttackMove=false, EventID=9)",
			"Army Deploy(SrcArmy=1,2, ProtoName=Spearman, Location=pos, Count=4, Heading=0, Clear=true)",
			"Army Deploy(SrcArmy=1,2, ProtoName=Spearman, Location=pos, Count=4, Heading=90, Clear=false)",
			"Army Set Stance(SrcArmy=1,2, Stance=defensive)");
	}

	[Fact]
	public void PlayerEffects() {
		m_Script.TriggerEffect_SetPlayerDefeated(1);
		m_Script.TriggerEffect_PlayerDestroyAllUnits(2);
		m_Script.TriggerEffect_PlayerDestroyAllBuildings(3);
		m_Script.TriggerEffect_Diplomacy(1, "Enemy", 2);
		m_Script.TriggerEffect_DiplomacyOneWay(2, "Ally", 1);
		m_Script.TriggerEffect_GrantResources(1, "Gold", 500);
		AssertKept(
			"Set Player Defeated(Player=1)",
			"Player Destroy All Units(Player=2)",
			"Player Destroy All Buildings(Player=3)",
			"Diplomacy(Player1=1, Status=Enemy, Player2=2)",
			"Diplomacy One Way(Player1=2, Status=Ally, Player2=1)",
			"Grant Resources(PlayerID=1, ResName=Gold, Amount=500)");
	}

	[Fact]
	public void UnitAndTechEffects() {
		m_Script.TriggerEffect_ForbidAndDisableUnit(1, "Villager");
		m_Script.TriggerEffect_UnforbidAndEnableUnit(1, "Villager");
		m_Script.TriggerEffect_ModifyProtounit(1, "Villager", ModifyProtoUnitFields.MeleeDps, 2.5f);
		// Without a relativity, Absolute is written. Field is the enum's integer value: MeleeDps
		// gives 1 and Hitpoints gives 0.
		m_Script.TriggerEffect_ModifyProtounit(1, "Villager", ModifyProtoUnitFields.Hitpoints, 10f, "Relative");
		m_Script.TriggerEffect_UnitCreate(1, "Villager", "pos");
		m_Script.TriggerEffect_UnitCreateMulti(1, "Villager", "pos", 3, 45);
		m_Script.TriggerEffect_SetTechStatus(1, 74, 2);
		m_Script.TriggerEffect_AttachEffect(12, "fx");
		AssertKept(
			"Forbid and Disable Unit(PlayerID=1, ProtoUnit=Villager)",
			"Unforbid and Enable Unit(PlayerID=1, ProtoUnit=Villager)",
			"Modify ProtoUnit(PlayerID=1, ProtoUnit=Villager, Field=1, Delta=2.5, Relativity=Absolute)",
			"Modify ProtoUnit(PlayerID=1, ProtoUnit=Villager, Field=0, Delta=10, Relativity=Relative)",
			"Unit Create(PlayerID=1, ProtoName=Villager, Location=pos)",
			"Unit Create Multi(PlayerID=1, ProtoName=Villager, Location=pos, Count=3, Heading=45)",
			"Set Tech Status(PlayerID=1, TechID=74, Status=2)",
			"Attach Effect(SrcObject=12, Filename=fx)");
	}

	[Fact]
	public void PresentationEffects() {
		// Flags are passed as strings and kept exactly as given, here "true".
		m_Script.TriggerEffect_FlareMinimap(1, 2.5f, "pos", "true");
		// Whole floats print without a decimal point, so 1f prints as 1 and 0f prints as 0, while
		// 0.5f prints as 0.5.
		m_Script.TriggerEffect_FlashUI("button", 3, 1f, 0.5f, 0f);
		m_Script.TriggerEffect_SetLighting("dusk", 4f);
		m_Script.TriggerEffect_RevealerCreate(1, "rev", "pos", 20f, "false");
		m_Script.TriggerEffect_RevealerSetActiveState("rev", "true");
		m_Script.TriggerEffect_RenderFogBlackMap("true", "false");
		m_Script.TriggerEffect_PlaySoundSet("horn");
		AssertKept(
			"Flare Minimap(PlayerID=1, Duration=2.5, Position=pos, Flash=true)",
			"Flash UI(Name=button, FlashLimit=3, ColorR=1, ColorG=0.5, ColorB=0)",
			"Set Lighting(SetName=dusk, FadeTime=4)",
			"Revealer : Create(PlayerID=1, RevealerName=rev, RevealerLoc=pos, RevealerLOS=20, BlackmapOnly=false)",
			"Revealer : Set Active State(RevealerName=rev, ActiveState=true)",
			"Render Fog/Black Map(Fog=true, Black=false)",
			"Play SoundSet(SetName=horn)");
	}
}
