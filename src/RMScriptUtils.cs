public partial class RMScript : RandomMap {

	//--------------------------------------------------------------------------
	//
	// Terrain
	//
	//--------------------------------------------------------------------------

	private string baseMix;
	private string cliffType;
	private string forestType;
	private string stragglerTreeType;
	private string grassBladesType;
	private TerrainPickerRegionType region;
	private string huntableType;
	private string dangerousType;
	private int suggestedDangerousTypeNum;

	/// <summary>
	/// Fills the terrain fields from terrainList, and the animal fields from the terrain's region
	/// in animalList.
	/// </summary>
	public void GetTerrain(string terrainName) {
		TerrainData terrain = terrainList[terrainName];
		baseMix = terrain.BaseMix;
		cliffType = terrain.CliffType;
		forestType = terrain.ForestType;
		stragglerTreeType = terrain.StragglerTreeType;
		grassBladesType = terrain.GrassBladesType;
		region = terrain.Region;
		AnimalCollective animals = animalList[region];
		huntableType = animals.HuntableType;
		dangerousType = animals.DangerousType;
		suggestedDangerousTypeNum = animals.SuggestedDangerousTypeNum;
	}

	//--------------------------------------------------------------------------
	//
	// Players and the quest's objects
	//
	//--------------------------------------------------------------------------

	/// <summary>
	/// Counts consecutive failed forest builds.
	/// </summary>
	private int m_FailCount = 0;

	public void CreatePlayerAreas(Class playerClass, int areaTiles, bool warnFailure) {
		for (int i = 1; i <= RandomMap.GetPlayerCount(); i++) {
			Area playerArea = new Area("player" + System.Convert.ToString(i));
			playerArea.SetSize(RandomMap.AreaTilesToFraction(areaTiles), RandomMap.AreaTilesToFraction(areaTiles));
			playerArea.SetLocPlayer(i);
			playerArea.SetWarnFailure(warnFailure);
			playerArea.AddToClass(playerClass);
			playerArea.Build();
		}
	}

	/// <summary>
	/// Places each of the quest's external objects once, for its player, in its quest area, at most
	/// maxDistance from the area's center.
	/// </summary>
	public void PlaceExternalObjects(Class targetClass, float maxDistance) {
		foreach (ExternalObject target in RandomMap.GetExternalObjects()) {
			ObjectDef targetDef = new ObjectDef("quest target");
			targetDef.AddItem(target.ProtoUnit, 1, 0f);
			targetDef.SetMinDistance(0f);
			targetDef.SetMaxDistance(maxDistance);
			targetDef.AddToClass(targetClass);
			targetDef.PlaceInArea(target.Player, target.AreaName, 1);
		}
	}

	//--------------------------------------------------------------------------
	//
	// Player tier and nuggets
	//
	//--------------------------------------------------------------------------

	private readonly string _gtNugget = "Nugget";
	/// <summary>
	/// The entry of the nugget tables for the player's level, 0 to 4.
	/// </summary>
	private int m_PlayerTier = 0;

	public void UtilsGT_PreInit() {
		int level = int.Parse(RandomMap.VariableGet("playerLevel", System.Convert.ToString(_gtStartingPlayerLevel)));
		level = System.Math.Min(System.Math.Max(level, _gtStartingPlayerLevel), _gtMaxPlayerLevel);
		m_PlayerTier = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
	}

	public void UtilsGT_Init() {
		RandomMap.CreateTrigger("GT_" + System.Convert.ToString(_gtCurrentTrackingIndex));
		_gtCurrentTrackingIndex++;
		TriggerEffect_QuestVarSet(_gtPlayerTier, m_PlayerTier);
		TriggerEffect_ModifyProtounit(0, _gtNugget, ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[m_PlayerTier]);
		TriggerEffect_ModifyProtounit(0, _gtNugget, ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[m_PlayerTier]);
		TriggerEffect_ModifyProtounit(0, _gtNugget, ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[m_PlayerTier]);
	}

	public void GenerateNuggets(string mapSize, Class playerClass, Class questTargetClass, Class cliffClass, bool warnFailure) {
		// The size is compared as Main compares it: 5 on Small, 20 on Large, else 10.
		int nuggetCount = 10;
		if (string.Compare(mapSize, "Small", true) == 0) {
			nuggetCount = 5;
		} else if (string.Compare(mapSize, "Large", true) == 0) {
			nuggetCount = 20;
		}
		ObjectDef nugget = new ObjectDef("nugget");
		nugget.AddItem(_gtNugget, 1, 0f);
		nugget.SetMinDistance(0f);
		nugget.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
		nugget.AddConstraint(new ClassDistanceConstraint("nugget vs player", playerClass, 30f));
		nugget.AddConstraint(new ClassDistanceConstraint("nugget vs quest target", questTargetClass, 10f));
		nugget.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", cliffClass, 10f));
		nugget.SetWarnFailure(warnFailure);
		nugget.PlaceAtLoc(0, 0.5f, 0.5f, nuggetCount);
	}
}
