/*
 * Builds trigger effects and a random map for a RandomMap script. Each TriggerEffect_ wrapper
 * calls RandomMap.AddTriggerEffect with a fixed effect name and then, with no other effect added
 * in between, sets that effect's named parameters from its arguments; a few overloads only fill in
 * a default and forward. Main reads the map size, sizes and lays the land, sets up classes and
 * distance constraints, then places players, quest areas, cliffs, hills, forests, mines, herds,
 * predators, berries and stray trees, and finally nuggets, raising the status bar along the way.
 * Fields hold terrain and animal tables, tech ID tables and the per-size tile counts and
 * multipliers that Main picks between.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap {

	//--------------------------------------------------------------------------
	//
	// AI Create Defend Plan
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_AICreateDefendPlan(int armyPlayerID, int armyID, string strPlanName, string strPos, float engageRange, int evaluationFrequency, float gatherDist) {
		// Queues an AI defend plan for the army addressed by the player ID and army ID pair;
		// strPos goes in as text under Area, while engage range, evaluation frequency and gather
		// distance are written as typed float and int parameters.
		RandomMap.AddTriggerEffect("AI Create Defend Plan");
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParam("PlanName", strPlanName, false);
		RandomMap.SetTriggerEffectParam("Area", strPos, false);
		RandomMap.SetTriggerEffectParamFloat("EngageRange", engageRange, false);
		RandomMap.SetTriggerEffectParamInt("EvaluationFrequency", evaluationFrequency, false);
		RandomMap.SetTriggerEffectParamFloat("GatherDistance", gatherDist, false);
	}

	//--------------------------------------------------------------------------
	//
	// Echo quest variable
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_QuestVarEcho(string strQuestVar) {
		// Identifies the quest variable only by its name under QVName, the same key the modify and
		// set wrappers below use.
		RandomMap.AddTriggerEffect("Quest Var Echo");
		RandomMap.SetTriggerEffectParam("QVName", strQuestVar, false);
	}

	//--------------------------------------------------------------------------
	//
	// Modify quest variable
	// strOp is "set", "inc", "dec", "mul", "div", or "mod"
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_QuestVarModify(string strQuestVar, string strOp, int val) {
		// The operator text is passed through exactly as given, so its spelling must match one the
		// effect accepts; the operand is always an int.
		RandomMap.AddTriggerEffect("Quest Var Modify");
		RandomMap.SetTriggerEffectParam("QVName", strQuestVar, false);
		RandomMap.SetTriggerEffectParam("Oper", strOp, false);
		RandomMap.SetTriggerEffectParamInt("Value", val, false);
	}

	//--------------------------------------------------------------------------
	//
	// Set quest variable
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_QuestVarSet(string strQuestVar, int val) {
		// Writes only QVName and Value; unlike the modify wrapper there is no Oper parameter.
		RandomMap.AddTriggerEffect("Quest Var Set");
		RandomMap.SetTriggerEffectParam("QVName", strQuestVar, false);
		RandomMap.SetTriggerEffectParamInt("Value", val, false);
	}

	//--------------------------------------------------------------------------
	//
	// Quest stuff
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_QuestObjectiveFail(int questID, string strObjectiveName) {
		// Fail and complete take the same QuestID and ObjectiveName pair and differ only in the
		// effect name.
		RandomMap.AddTriggerEffect("Quest Objective : Fail"); 
		RandomMap.SetTriggerEffectParamInt("QuestID", questID, false); 
		RandomMap.SetTriggerEffectParam("ObjectiveName", strObjectiveName, false);
	}

	public void TriggerEffect_QuestObjectiveComplete(int questID, string strObjectiveName) {
		RandomMap.AddTriggerEffect("Quest Objective : Complete"); 
		RandomMap.SetTriggerEffectParamInt("QuestID", questID, false); 
		RandomMap.SetTriggerEffectParam("ObjectiveName", strObjectiveName, false);
	}

	//--------------------------------------------------------------------------
	//
	// Forbid and Disable protounit
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_ForbidAndDisableUnit(int playerID, string strUnit) {
		// The unforbid wrapper further down writes the same PlayerID and ProtoUnit keys, so both
		// take identical arguments for the same unit.
		RandomMap.AddTriggerEffect("Forbid and Disable Unit");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
	}

	//--------------------------------------------------------------------------
	//
	// Modify unit (stat, techstatus, uiflag, etc)
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_ModifyUnit() {
	}

	//--------------------------------------------------------------------------
	//
	// Modify protounit stat
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta) {
		// Shorter overload that forwards everything with the relativity fixed to "Absolute".
		TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
	}

	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity) {
		RandomMap.AddTriggerEffect("Modify ProtoUnit");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
		// The enum is written as its underlying int, so renumbering or reordering
		// ModifyProtoUnitFields changes which field number the effect receives.
		RandomMap.SetTriggerEffectParamInt("Field", (int)field, false);
		RandomMap.SetTriggerEffectParamFloat("Delta", delta, false);
		RandomMap.SetTriggerEffectParam("Relativity", strRelativity, false);
	}
	//--------------------------------------------------------------------------
	//
	// Unforbid and Enable protounit
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit) {
		RandomMap.AddTriggerEffect("Unforbid and Enable Unit");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
	}


	//--------------------------------------------------------------------------
	//
	// Set player defeated
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_SetPlayerDefeated(int playerID) {
		// This effect and the two destroy wrappers below key the player as "Player", not
		// "PlayerID" as most wrappers here do; keep the exact key when copying a wrapper.
		RandomMap.AddTriggerEffect("Set Player Defeated");
		RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
	}

	//--------------------------------------------------------------------------
	//
	// Player destroy all units
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_PlayerDestroyAllUnits(int playerID) {
		RandomMap.AddTriggerEffect("Player Destroy All Units");
		RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
	}

	//--------------------------------------------------------------------------
	//
	// Player destroy all buildings
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_PlayerDestroyAllBuildings(int playerID) {
		RandomMap.AddTriggerEffect("Player Destroy All Buildings");
		RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
	}

	//--------------------------------------------------------------------------
	//
	// Flare Minimap
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool) {
		// Duration is a float, but the flash flag goes in as text through the plain string setter,
		// so callers pass its string form.
		RandomMap.AddTriggerEffect("Flare Minimap");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
		RandomMap.SetTriggerEffectParam("Position", strPos, false);
		RandomMap.SetTriggerEffectParam("Flash", strFlashBool, false);
	}

	//--------------------------------------------------------------------------
	//
	// Flash UI
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB) {
		// The three colour channels are separate float parameters; nothing in this wrapper limits
		// their range.
		RandomMap.AddTriggerEffect("Flash UI");
		RandomMap.SetTriggerEffectParam("Name", strName, false);
		RandomMap.SetTriggerEffectParamInt("FlashLimit", flashLimit, false);
		RandomMap.SetTriggerEffectParamFloat("ColorR", colorR, false);
		RandomMap.SetTriggerEffectParamFloat("ColorG", colorG, false);
		RandomMap.SetTriggerEffectParamFloat("ColorB", colorB, false);
	}

	//--------------------------------------------------------------------------
	//
	// Add Counter Timer
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID) {
		// startTime is written under Start and endTime under Stop; eventID goes under Event, a
		// different key from the EventID used by Fire Event and the longer Army Move overload.
		RandomMap.AddTriggerEffect("Counter:Add Timer");
		RandomMap.SetTriggerEffectParam("Name", strName, false);
		RandomMap.SetTriggerEffectParamInt("Start", startTime, false);
		RandomMap.SetTriggerEffectParamInt("Stop", endTime, false);
		RandomMap.SetTriggerEffectParam("Msg", strMsg, false);
		RandomMap.SetTriggerEffectParamInt("Event", eventID, false);
	}

	//--------------------------------------------------------------------------
	//
	// Set Lighting Set (Lightingset name is defined in lightings.xml)
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_SetLighting(string setName, float fadeTime) {
		RandomMap.AddTriggerEffect("Set Lighting");
		RandomMap.SetTriggerEffectParam("SetName", setName, false);
		RandomMap.SetTriggerEffectParamFloat("FadeTime", fadeTime, false);
	}

	//--------------------------------------------------------------------------
	//
	// Army Stuff
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos) {
		RandomMap.AddTriggerEffect("Army Build Building");
		// Every army wrapper sets SrcArmy through SetTriggerEffectParamArmy with the owning player
		// ID and army ID, so an army is always addressed by that pair rather than by a single ID.
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
		RandomMap.SetTriggerEffectParam("DstPoint", strPos, false);
	}

	public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration) {
		RandomMap.AddTriggerEffect("Army Flash");
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
	}
      
	public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert) {
		// playerIDConvert is written under PlayerID and is separate from armyPlayerID, which only
		// feeds SrcArmy.
		RandomMap.AddTriggerEffect("Army Convert");
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerIDConvert, false);
	}
    
    
	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove) {
		RandomMap.AddTriggerEffect("Army Move");
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
		RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
	}

	/// <summary>
	/// Same as the four-argument overload but also writes EventID; the shorter overload sets no
	/// EventID at all.
	/// </summary>
	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID) {
		RandomMap.AddTriggerEffect("Army Move");
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
		RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
		RandomMap.SetTriggerEffectParamInt("EventID", eventID, false);
	}

	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear) {
		// Forwards with a heading of 0, so units deployed through this overload get heading zero.
		TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
	}

	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear) {
		RandomMap.AddTriggerEffect("Army Deploy");
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
		RandomMap.SetTriggerEffectParam("Location", strPos, false);
		RandomMap.SetTriggerEffectParamInt("Count", count, false);
		RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
		RandomMap.SetTriggerEffectParam("Clear", strBoolClear, false);
	}

	public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr) {
		RandomMap.AddTriggerEffect("Army Set Stance");
		RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		RandomMap.SetTriggerEffectParam("Stance", stanceStr, false);
	}

	//--------------------------------------------------------------------------
	//
	// Diplomacy
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID) {
		// Writes Player1, Status and Player2; the one-way variant below takes identical arguments
		// and differs only in the effect name.
		RandomMap.AddTriggerEffect("Diplomacy");
		RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
		RandomMap.SetTriggerEffectParam("Status", strStatus, false);
		RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
	}

	public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID) {
		RandomMap.AddTriggerEffect("Diplomacy One Way");
		RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
		RandomMap.SetTriggerEffectParam("Status", strStatus, false);
		RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
	}

	//--------------------------------------------------------------------------
	//
	// Grant resources
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_GrantResources(int playerID, string strResource, int amount) {
		// The resource is named by string under ResName, and the amount is an int, so fractional
		// grants cannot be expressed here.
		RandomMap.AddTriggerEffect("Grant Resources");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("ResName", strResource, false);
		RandomMap.SetTriggerEffectParamInt("Amount", amount, false);
	}

	//--------------------------------------------------------------------------
	//
	// Revealer : Create
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly) {
		// strRevealerName is the handle that TriggerEffect_RevealerSetActiveState later takes,
		// together with only the active flag, so both calls must use the same name.
		RandomMap.AddTriggerEffect("Revealer : Create");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
		RandomMap.SetTriggerEffectParam("RevealerLoc", strPos, false);
		RandomMap.SetTriggerEffectParamFloat("RevealerLOS", distLOS, false);
		RandomMap.SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly, false);
	}

	//--------------------------------------------------------------------------
	//
	// Revealer : Set Active State
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool) {
		RandomMap.AddTriggerEffect("Revealer : Set Active State");
		RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
		RandomMap.SetTriggerEffectParam("ActiveState", strBool, false);
	}

	//--------------------------------------------------------------------------
	//
	// AI Func
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter) {
		// Names an AI function by string and passes a single int parameter to it for the given
		// player.
		RandomMap.AddTriggerEffect("AI Func");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("FnName", strFuncName, false);
		RandomMap.SetTriggerEffectParamInt("Parameter", parameter, false);
	}

	//--------------------------------------------------------------------------
	//
	// Unit stuff 
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading) {
		// The multi version also writes Count and Heading; the single-unit wrapper below sets only
		// PlayerID, ProtoName and Location.
		RandomMap.AddTriggerEffect("Unit Create Multi");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
		RandomMap.SetTriggerEffectParam("Location", strPos, false);
		RandomMap.SetTriggerEffectParamInt("Count", count, false);
		RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
	}

	public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos) {
		RandomMap.AddTriggerEffect("Unit Create");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
		RandomMap.SetTriggerEffectParam("Location", strPos, false);
	}

	//--------------------------------------------------------------------------
	//
	// Set Tech Status
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet) {
		// statusToSet is a raw int; m_TechStatusActive and m_TechStatusObtainable hold two such
		// values.
		RandomMap.AddTriggerEffect("Set Tech Status");
		RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
		RandomMap.SetTriggerEffectParamInt("TechID", techID, false);
		RandomMap.SetTriggerEffectParamInt("Status", statusToSet, false);
	}
   
	//--------------------------------------------------------------------------
	//
	// Trigger stuff
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_FireEvent(int triggerID) {
		// triggerID is written under the EventID key, the same key Army Move uses for its event.
		RandomMap.AddTriggerEffect("Fire Event");
		RandomMap.SetTriggerEffectParamInt("EventID", triggerID, false);
	}

	//--------------------------------------------------------------------------
	//
	// Render Fog/BlackMap
	//
	//--------------------------------------------------------------------------
	
	public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap) {
		// Both flags are passed as text through the string setter, not as bools.
		RandomMap.AddTriggerEffect("Render Fog/Black Map");
		RandomMap.SetTriggerEffectParam("Fog", boolShowFog, false);
		RandomMap.SetTriggerEffectParam("Black", boolShowBlackMap, false);
	}

	//--------------------------------------------------------------------------
	//
	// Play SoundSet
	//
	//--------------------------------------------------------------------------

	public void TriggerEffect_PlaySoundSet(string strSetName) {
		RandomMap.AddTriggerEffect("Play SoundSet");
		RandomMap.SetTriggerEffectParam("SetName", strSetName, false);
	}

	//--------------------------------------------------------------------------
	//
	// Other Effects
	//
	//--------------------------------------------------------------------------
	public void TriggerEffect_AttachEffect(int unitID, string filename) {
		RandomMap.AddTriggerEffect("Attach Effect");
		// Targets one unit by ID through the unit setter, unlike the army wrappers, and names the
		// effect file by string.
		RandomMap.SetTriggerEffectParamUnit("SrcObject", unitID, false);
		RandomMap.SetTriggerEffectParam("Filename", filename, false);
	}

	/// <summary>
	/// Terrain presets keyed by name; m_DefaultTerrain holds the only key present, and Main passes
	/// that field to GetTerrain.
	/// </summary>
	public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData> {
		{ "Greek Rocky", new TerrainData("RockyMix", "RockyCliff", "RockyForest", "PineTree", "GrassBlades", TerrainPickerRegionType.Greek) }
	};
	/// <summary>
	/// Animal sets keyed by region type; only the Greek region has an entry, matching the region of
	/// the single terrain preset above.
	/// </summary>
	public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType,AnimalCollective> {
		{ TerrainPickerRegionType.Greek, new AnimalCollective("Deer", "Wolf", 2) }
	};
	private Class playerGroupingClass = new Class("player Grouping");
	private string m_PopupTextResourceBonus = "{61954}";
	private int m_CurrentCTTriggerIndex = 1001;
	private int m_CurrentCHTriggerIndex = 1001;
	private int m_TechStatusActive = 2;
	private int m_TechStatusObtainable = 1;
	/// <summary>
	/// Eight IDs, one for each row of the three age tables below, which each have eight rows of
	/// three IDs.
	/// </summary>
	private int[] m_TechData_Start = {74, 113, 780, 833, 1916, 1420, 1576, 2364};
	private int[,] m_TechData_Age = {
		{0, 1, 2},
		{110, 111, 112},
		{773, 774, 775},
		{830, 831, 832},
		{1917, 1918, 1919},
		{1483, 1418, 1419},
		{1573, 1574, 1575},
		{2365, 2366, 2367}
	};
	/// <summary>
	/// Same eight-by-three shape as m_TechData_Age; row 1 is identical to that table's row 1, and
	/// rows 0, 4, 5 and 7 share only their first entry with it.
	/// </summary>
	private int[,] m_TechData_ChampionAge = {
		{0, 1498, 1179},
		{110, 111, 112},
		{1777, 1499, 1181},
		{1757, 1500, 1180},
		{1917, 1992, 1993},
		{1483, 1501, 1505},
		{1744, 1646, 1648},
		{2365, 2467, 2468}
	};
	/// <summary>
	/// Same eight-by-three shape as the other age tables; all but four of its entries are -1.
	/// </summary>
	private int[,] m_TechData_DummyAge = {
		{-1, -1, -1},
		{442, 443, 444},
		{-1, -1, -1},
		{-1, -1, -1},
		{-1, -1, -1},
		{1484, -1, -1},
		{-1, -1, -1},
		{-1, -1, -1}
	};
	private int _gtCurrentTrackingIndex = 1001;
	private readonly int _gtLevelsPerTier = 5;
	private readonly int _gtMaxPlayerLevel = 40;
	/// <summary>
	/// The three nugget arrays are parallel, five values each, and are indexed alike.
	/// </summary>
	private readonly float[] _gtNuggetHp = { 150, 180, 225, 450, 700 };
	private readonly float[] _gtNuggetMeleeDps = { .18f, .18f, .27f, .55f, .70f };
	private readonly float[] _gtNuggetRangedDps = { .15f, .15f, .27f, .55f, .70f };
	private readonly string _gtPlayerTier = "GT_PlayerTier";
	private readonly int _gtStartingPlayerLevel = 20;
	private string m_DefaultTerrain = "Greek Rocky";
	private string m_MapSize = "Standard";
	private string m_MapType = "grass";
	/// <summary>
	/// The default tile count and multiplier are the Standard values; Main swaps in the S or L pair
	/// for Small or Large maps.
	/// </summary>
	private int m_PlayerTiles = 28000;
	private int m_PlayerTilesS = 20000;
	private int m_PlayerTilesL = 36000;
	private int m_MapSizeMultiplier = 2;
	private int m_MapSizeMultiplierS = 1;
	private int m_MapSizeMultiplierL = 4;
	/// <summary>
	/// Generation runs in a fixed order because later placements measure against classes filled
	/// earlier: cliffs, for instance, must already be built when forests, mines and herds apply
	/// awayFromCliffs.
	/// </summary>
	public override void Main() {
		// UtilsGT_PreInit runs before any map work, while UtilsGT_Init waits until the quest
		// targets have been placed further down.
		UtilsGT_PreInit();
		// The status text is always empty; only the progress fraction advances, from 0.01 here to
		// 1 at the very end.
		RandomMap.SetStatusText("", 0.01f);
		// The current field value is the fallback handed to VariableGet.
		m_MapSize = RandomMap.VariableGet("mapSize", m_MapSize);
		// The match ignores case; any other value, including Standard or an unknown name, keeps
		// 28000 tiles and multiplier 2.
		if (string.Compare(m_MapSize, "Small", true) == 0) {
			m_PlayerTiles = m_PlayerTilesS;
			m_MapSizeMultiplier = m_MapSizeMultiplierS;
		} else if (string.Compare(m_MapSize, "Large", true) == 0) {
			m_PlayerTiles = m_PlayerTilesL;
			m_MapSizeMultiplier = m_MapSizeMultiplierL;
		}
		// The side length is twice the square root of the tile count, truncated: Standard 28000
		// gives 2 × 167.33 = 334, Small 20000 gives 282 and Large 36000 gives 379.
		int mapDim = (int)(2.0 * System.Math.Sqrt(m_PlayerTiles));
		RandomMap.Info("Map size=" + System.Convert.ToString(mapDim) + "m x " + System.Convert.ToString(mapDim) + "m");
		RandomMap.SetMapSize(mapDim, mapDim);
		// The default preset is loaded before the land is initialised with baseMix.
		GetTerrain(m_DefaultTerrain);
		RandomMap.SetMapElevationParameters(ElevationType.ELEVATION_HILLS, 0.01f, 7, 0.5f, 8f);
		RandomMap.InitializeAsLandWithMix(baseMix, 5.0f, 0.0f);
		RandomMap.SetMapType(m_MapType);
		RandomMap.SetStatusText("", 0.1f);
		Class player = new Class("player");
		Class cliff = new Class("cliff");
		Class forest = new Class("forest");
		Class questTargets = new Class("questTargets");
		Class hill = new Class("hill");
		// Class.All at 2 m keeps most features from touching anything placed before them.
		Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2f);
		_ = new ClassDistanceConstraint("avoid forest",forest, 5f);
		_ = new ClassDistanceConstraint("keep away from the player", player, 5f);
		// Used only for berries, keeping bushes 40 m from the player class.
		Constraint awayFromPlayersFar = new ClassDistanceConstraint("keep away from the player far", player, 40f);
		Constraint awayFromQuestTargets = new ClassDistanceConstraint("quest target constraint", questTargets, 5f);
		_ = new ClassDistanceConstraint("quest target constraint far", questTargets, 30f);
		// Forests use this wider 10 m quest target constraint instead of the 5 m one the other
		// features take.
		Constraint awayFromQuestTargetsForests = new ClassDistanceConstraint("quest target constraint for forests", questTargets, 10f);
		_ = new TerrainDistanceConstraint("avoid water", "Land", false, 10f);
		Constraint awayFromCliffs = new ClassDistanceConstraint("avoid cliffs", cliff, 10f);
		Constraint hillVHill = new ClassDistanceConstraint("hill v hill", hill, 35f);
		Constraint awayFromTrees = new TypeDistanceConstraint("forest", "resource", 4f);
		Constraint hillsVsCliffs = new ClassDistanceConstraint("hills vs cliffs", cliff, 20f);
		Constraint forestVForest = new ClassDistanceConstraint("forest vs forest", forest, 20f);
		forestVForest.SetBufferDistance(30f);
		Constraint goldVGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 75f);
		Constraint stoneVStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 75f);
		// Herds of huntableType stay 25 m apart; the three constraints below also keep herds off
		// gold, stone and trees.
		Constraint deerVDeer = new TypeDistanceConstraint("deer vs deer", huntableType, 25f);
		Constraint deerVGold = new TypeDistanceConstraint("deer vs gold", "gold", 5f);
		deerVGold.SetBufferDistance(10f);
		Constraint deerVStone = new TypeDistanceConstraint("deer vs stone", "stone", 5f);
		deerVStone.SetBufferDistance(10f);
		Constraint deerVTree = new TypeDistanceConstraint("deer vs tree", "tree", 6f);
		deerVTree.SetBufferDistance(10f);
		Constraint berryVBerry = new TypeDistanceConstraint("berry vs berry", "BerryBush", 30f);
		Constraint berryVForest = new ClassDistanceConstraint("berry vs forest", forest, 10f);
		Constraint dangerousVDangerous = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60f);
		Constraint dangerousVForest = new ClassDistanceConstraint("dangerous vs forest", forest, 10f);
		RandomMap.SetStatusText("", 0.3f);
		// Players are placed as team 0 on a circle of radius 0.42 within the 0.55 to 0.7 section,
		// and only then are their areas created.
		RandomMap.SetPlacementTeam(0);
		RandomMap.SetPlacementSection(0.55f, 0.7f);
		RandomMap.PlacePlayersCircular(0.42f, 0.42f, 0f);
		// Player areas join the player class, which awayFromPlayersFar measures from when berries
		// are placed.
		CreatePlayerAreas(player, 100, false);
		RandomMap.SetStatusText("", 0.4f);
		// Three 400-tile quest areas with coherence 1: A and B mirror each other across the
		// diagonal and C sits at the centre; they are built before the quest targets fill
		// questTargets, which most later features keep clear of.
		Area questAreaA = new Area("Quest_Area_A");
		questAreaA.SetQuest(true);
		questAreaA.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(400));
		questAreaA.SetLocation(0.6f, 0.85f);
		questAreaA.SetCoherence(1f);
		questAreaA.Build();
		Area questAreaB = new Area("Quest_Area_B");
		questAreaB.SetQuest(true);
		questAreaB.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(400));
		questAreaB.SetLocation(0.85f, 0.6f);
		questAreaB.SetCoherence(1f);
		questAreaB.Build();
		Area questAreaC = new Area("Quest_Area_C");
		questAreaC.SetQuest(true);
		questAreaC.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(400));
		questAreaC.SetLocation(0.5f, 0.5f);
		questAreaC.SetCoherence(1f);
		questAreaC.Build();
		PlaceExternalObjects(questTargets, 0.0f);
		UtilsGT_Init();
		RandomMap.SetStatusText("", 0.5f);
		// West and east cliffs mirror each other across the diagonal: both are 1000 tiles, with
		// influence segments running from 0.4 to 0.2 along y = 0.6 and along x = 0.6 respectively.
		Area westCliff = new Area("west cliff");
		westCliff.SetSize(RandomMap.AreaTilesToFraction(1000), RandomMap.AreaTilesToFraction(1000));
		westCliff.SetMix(baseMix);
		westCliff.SetWarnFailure(false);
		westCliff.SetCliffType(cliffType);
		westCliff.AddToClass(cliff);
		westCliff.AddConstraint(awayFromQuestTargets);
		westCliff.AddConstraint(avoidAll);
		westCliff.SetCliffEdge(1, 1f, 0.1f, 1f, 0);
		westCliff.SetCliffHeight(8f, 0.8f, 0.8f, false);
		westCliff.SetLocation(0.3f, 0.6f);
		westCliff.AddInfluenceSegment(0.4f, 0.6f, 0.2f, 0.6f);
		westCliff.SetCoherence(0.7f);
		westCliff.SetSmoothDistance(10);
		westCliff.Build();
		Area eastCliff = new Area("east cliff");
		eastCliff.SetSize(RandomMap.AreaTilesToFraction(1000), RandomMap.AreaTilesToFraction(1000));
		eastCliff.SetMix(baseMix);
		eastCliff.SetWarnFailure(false);
		eastCliff.SetCliffType(cliffType);
		eastCliff.AddToClass(cliff);
		eastCliff.AddConstraint(awayFromQuestTargets);
		eastCliff.AddConstraint(avoidAll);
		eastCliff.SetCliffEdge(1, 1f, 0.1f, 1f, 0);
		eastCliff.SetCliffHeight(8f, 0.8f, 0.8f, false);
		eastCliff.SetLocation(0.6f, 0.3f);
		eastCliff.AddInfluenceSegment(0.6f, 0.4f, 0.6f, 0.2f);
		eastCliff.SetCoherence(0.7f);
		eastCliff.SetSmoothDistance(10);
		eastCliff.Build();
		// The north cliff is larger at 1500 tiles, sits in the corner with its influence segment
		// running from (0.7, 0.7) out to (1, 1), ignores the world circle and, unlike the side
		// cliffs, has no quest target constraint.
		Area northCliff = new Area("north cliff");
		northCliff.SetSize(RandomMap.AreaTilesToFraction(1500), RandomMap.AreaTilesToFraction(1500));
		northCliff.SetMix(baseMix);
		northCliff.SetWarnFailure(false);
		northCliff.SetCliffType(cliffType);
		northCliff.AddToClass(cliff);
		northCliff.AddConstraint(avoidAll);
		northCliff.SetCliffEdge(1, 1f, 0.1f, 1f, 0);
		northCliff.SetCliffHeight(8f, 0.8f, 0.8f, false);
		northCliff.SetObeyWorldCircleConstraint(false);
		northCliff.SetLocation(0.85f, 0.85f);
		northCliff.AddInfluenceSegment(0.7f, 0.7f, 1f, 1f);
		northCliff.SetCoherence(0.7f);
		northCliff.SetSmoothDistance(10);
		northCliff.Build();
		// Five hills per multiplier step: 10 on Standard, 5 on Small and 20 on Large.
		for (int i = 0; i < 5 * m_MapSizeMultiplier; i++) {
			Area hillArea = new Area("hill" + i);
			int hillTiles = RandomMap.RandInt(200, 500);
			// The same fraction is used as both minimum and maximum size, so each hill aims at
			// exactly its drawn tile count.
			float hillFraction = RandomMap.AreaTilesToFraction(hillTiles);
			hillArea.SetSize(hillFraction, hillFraction);
			hillArea.SetCoherence(RandomMap.RandFloat(0.7f, 0.9f));
			hillArea.SetSmoothDistance(RandomMap.RandInt(5, 10));
			hillArea.SetMinBlobs(2);
			hillArea.SetMaxBlobs(4);
			hillArea.SetMinBlobDistance(5f);
			hillArea.SetMaxBlobDistance(20f);
			// Larger hills may be taller: the cap grows linearly from 2 at 200 tiles to 4 at 500,
			// so a 350-tile hill draws a height between 2 and 3.
			float maxHeight = 2.0f + 2.0f * (hillTiles - 200) / 300.0f;
			float height = RandomMap.RandFloat(2.0f, maxHeight);
			hillArea.SetBaseHeight(height);
			hillArea.SetElevationType(ElevationType.ELEVATION_NONE);
			hillArea.SetElevationEdgeFalloffDist(6f);
			hillArea.SetElevationRelative(true);
			hillArea.SetHeightBlend(2);
			hillArea.SetWarnFailure(false);
			hillArea.AddConstraint(hillVHill);
			hillArea.AddConstraint(hillsVsCliffs);
			hillArea.AddConstraint(awayFromQuestTargets);
			hillArea.AddToClass(hill);
			hillArea.Build();
		}
		RandomMap.SetStatusText("", 0.6f);
		// Six forests per multiplier step, 12 on Standard.
		int forestCount = 6 * m_MapSizeMultiplier;
		m_FailCount = 0;
		for (int i = 0; i < forestCount; i++) {
			Area forestArea = new Area("forest" + i);
			forestArea.SetWarnFailure(false);
			forestArea.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(250));
			forestArea.SetForestType(forestType);
			forestArea.SetForestDensity(1f);
			forestArea.SetForestClumpiness(0.5f);
			forestArea.SetForestUnderbrush(0f);
			forestArea.SetMinBlobs(2);
			forestArea.SetMaxBlobs(4);
			forestArea.SetMinBlobDistance(5f);
			forestArea.SetMaxBlobDistance(15f);
			forestArea.SetCoherence(0.15f);
			forestArea.SetSmoothDistance(4);
			forestArea.AddToClass(forest);
			forestArea.AddConstraint(avoidAll);
			forestArea.AddConstraint(awayFromCliffs);
			forestArea.AddConstraint(forestVForest);
			forestArea.AddConstraint(awayFromTrees);
			forestArea.AddConstraint(awayFromQuestTargetsForests);
			// Failed builds count up and each success resets the count, so the loop gives up only
			// after five failures in a row; with 12 forests and failures on attempts 8 through 12
			// it stops there, while scattered failures just leave fewer forests.
			if (!forestArea.Build()) {
				m_FailCount++;
				if (m_FailCount < 5) {
					continue;
				} else {
					break;
				}
			}
			m_FailCount = 0;
		}
		RandomMap.SetStatusText("", 0.7f);
		// Gold and stone share this setup: six per multiplier step, placed for player 0 around the
		// map centre out to half the map width and kept 75 m apart.
		int goldCount = 6 * m_MapSizeMultiplier;
		ObjectDef gold = new ObjectDef("GoldMine");
		gold.AddItem("MineGold", 1, 0f);
		gold.SetMinDistance(0f);
		gold.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
		gold.AddConstraint(avoidAll);
		gold.AddConstraint(awayFromCliffs);
		gold.AddConstraint(awayFromQuestTargets);
		gold.AddConstraint(goldVGold);
		gold.PlaceAtLoc(0, 0.5f, 0.5f, goldCount);
		int stoneCount = 6 * m_MapSizeMultiplier;
		ObjectDef stone = new ObjectDef("StoneMine");
		stone.AddItem("MineStone", 1, 0f);
		stone.SetMinDistance(0f);
		stone.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
		stone.AddConstraint(avoidAll);
		stone.AddConstraint(awayFromCliffs);
		stone.AddConstraint(awayFromQuestTargets);
		stone.AddConstraint(stoneVStone);
		stone.PlaceAtLoc(0, 0.5f, 0.5f, stoneCount);
		RandomMap.SetStatusText("", 0.8f);
		// herdSize is drawn once before the loop, so every herd shares the same size.
		int herdSize = RandomMap.RandInt(6, 8);
		// The loop starts at 1, so it places 6 × multiplier − 1 herds: 11 on Standard.
		for (int i = 1; i < 6 * m_MapSizeMultiplier; i++) {
			GenericHuntingArea huntingArea = new GenericHuntingArea(region, huntableType, herdSize);
			huntingArea.MainArea.AddConstraint(awayFromQuestTargets);
			huntingArea.MainArea.AddConstraint(deerVDeer);
			huntingArea.MainArea.AddConstraint(deerVGold);
			huntingArea.MainArea.AddConstraint(deerVStone);
			huntingArea.MainArea.AddConstraint(deerVTree);
			huntingArea.MainArea.AddConstraint(awayFromCliffs);
			huntingArea.Place();
		}
		RandomMap.SetStatusText("", 0.83f);
		ObjectDef dangerous = new ObjectDef("dangerous");
		dangerous.AddItem(dangerousType, suggestedDangerousTypeNum, 4f);
		dangerous.SetMinDistance(0f);
		dangerous.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
		dangerous.AddConstraint(avoidAll);
		dangerous.AddConstraint(awayFromCliffs);
		dangerous.AddConstraint(dangerousVDangerous);
		dangerous.AddConstraint(dangerousVForest);
		dangerous.AddConstraint(awayFromQuestTargets);
		// This loop also starts at 1, giving 5 single placements on Standard, each placing one
		// dangerous group.
		for (int i = 1; i < 3 * m_MapSizeMultiplier; i++) {
			dangerous.PlaceAtLoc(0, 0.5f, 0.5f, 1);
		}
		RandomMap.SetStatusText("", 0.86f);
		// The berry count is always 3 times the multiplier.
		ObjectDef berry = new ObjectDef("BerryBush");
		int berryCount = 3 * m_MapSizeMultiplier;
		berry.AddItem("BerryBush", 4, 3f);
		berry.SetMinDistance(0f);
		berry.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
		berry.AddConstraint(avoidAll);
		berry.AddConstraint(awayFromCliffs);
		berry.AddConstraint(berryVBerry);
		berry.AddConstraint(berryVForest);
		// Berries are the only feature that keeps 40 m from the players.
		berry.AddConstraint(awayFromPlayersFar);
		berry.AddConstraint(awayFromQuestTargets);
		berry.PlaceAtLoc(0, 0.5f, 0.5f, berryCount);
		RandomMap.SetStatusText("", 0.89f);
		ObjectDef stragglers = new ObjectDef("straggler tree");
		stragglers.AddItem(stragglerTreeType, 3, 4f);
		stragglers.AddItem(grassBladesType, 2, 2f);
		stragglers.SetMinDistance(0f);
		stragglers.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
		stragglers.AddConstraint(avoidAll);
		stragglers.AddConstraint(awayFromQuestTargets);
		// Forty placements per multiplier step, each with three straggler trees and two grass
		// blades.
		stragglers.PlaceAtLoc(0, 0.5f, 0.5f, 40 * m_MapSizeMultiplier);
		RandomMap.SetStatusText("", 0.98f);
		// Nuggets come last, after every terrain feature and resource, and are given the size name
		// plus the player, quest target and cliff classes.
		GenerateNuggets(m_MapSize, player, questTargets, cliff, false);
		RandomMap.SetStatusText("", 1f);
	}
}
