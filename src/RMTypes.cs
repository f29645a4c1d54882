//------------------------------------------------------------------------------
//
// Terrain, animals and hunting areas
//
//------------------------------------------------------------------------------

public enum TerrainPickerRegionType {
	Greek
}

public class TerrainData {
	public string BaseMix;
	public string CliffType;
	public string ForestType;
	public string StragglerTreeType;
	public string GrassBladesType;
	public TerrainPickerRegionType Region;

	public TerrainData(string baseMix, string cliffType, string forestType, string stragglerTreeType, string grassBladesType, TerrainPickerRegionType region) {
		BaseMix = baseMix;
		CliffType = cliffType;
		ForestType = forestType;
		StragglerTreeType = stragglerTreeType;
		GrassBladesType = grassBladesType;
		Region = region;
	}
}

public class AnimalCollective {
	public string HuntableType;
	public string DangerousType;
	public int SuggestedDangerousTypeNum;

	public AnimalCollective(string huntableType, string dangerousType, int suggestedDangerousTypeNum) {
		HuntableType = huntableType;
		DangerousType = dangerousType;
		SuggestedDangerousTypeNum = suggestedDangerousTypeNum;
	}
}

/// <summary>
/// An area for one herd. The caller adds its constraints to MainArea before Place().
/// </summary>
public class GenericHuntingArea {
	private static int m_AreaCount = 0;
	public Area MainArea;
	private ObjectDef m_Herd = new ObjectDef("herd");

	public GenericHuntingArea(TerrainPickerRegionType region, string huntableType, int herdSize) {
		MainArea = new Area("hunting area " + System.Convert.ToString(m_AreaCount++));
		// Ten tiles for each animal of the herd.
		float fraction = RandomMap.AreaTilesToFraction(10 * herdSize);
		MainArea.SetSize(fraction, fraction);
		MainArea.SetWarnFailure(false);
		m_Herd.AddItem(huntableType, herdSize, 4f);
	}

	public void Place() {
		if (MainArea.Build()) {
			m_Herd.PlaceInArea(0, MainArea.Name, 1);
		}
	}
}

/// <summary>
/// The fields of TriggerEffect_ModifyProtounit, passed by their integer value.
/// </summary>
public enum ModifyProtoUnitFields {
	Hitpoints,
	MeleeDps,
	RangedDps
}
