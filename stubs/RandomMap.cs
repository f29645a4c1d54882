// A plain stand-in for the game engine's random-map API, which cannot be had here. It lays out no
// terrain and evaluates no constraint: it keeps what the script asks for (map size, status, areas
// built, objects placed, trigger effects) in static records that a host or a test reads back.
// The host fills Settings, PlayerCount and ExternalObjects; the records start empty for each new
// RandomMap.
using System;
using System.Collections.Generic;
using System.Globalization;

public enum ElevationType {
	ELEVATION_NONE,
	ELEVATION_HILLS
}

public class Class {
	public static Class All = new Class("all");
	public readonly string Name;

	public Class(string name) {
		Name = name;
	}
}

public class Constraint {
	public void SetBufferDistance(float distance) { }
}

public class ClassDistanceConstraint : Constraint {
	public ClassDistanceConstraint(string name, Class avoid, float distance) { }
}

public class TypeDistanceConstraint : Constraint {
	public TypeDistanceConstraint(string name, string type, float distance) { }
}

public class TerrainDistanceConstraint : Constraint {
	public TerrainDistanceConstraint(string name, string terrain, bool passable, float distance) { }
}

public class ExternalObject {
	public string ProtoUnit;
	public int Player;
	public string AreaName;

	public ExternalObject(string protoUnit, int player, string areaName) {
		ProtoUnit = protoUnit;
		Player = player;
		AreaName = areaName;
	}
}

public class TriggerEffect {
	public string Trigger;
	public string Name;
	public List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();

	// "Name(Key=Value, ...)"
	public override string ToString() {
		List<string> param = new List<string>();
		foreach (KeyValuePair<string, string> pair in Params) {
			param.Add(pair.Key + "=" + pair.Value);
		}
		return Name + "(" + string.Join(", ", param) + ")";
	}
}

public class ObjectItem {
	public string Type;
	public int Count;
	public float ClusterDistance;
}

public class Placement {
	public string Name;
	public List<ObjectItem> Items;
	public int Player;
	public int Count;
	// "x,y" for a placement at a location, else the name of the area.
	public string Where;
}

public class Area {
	// Set by a test: a build for which it answers true fails.
	public static Func<Area, bool> FailBuild;
	public readonly string Name;
	// "x,y", or null where no location was set.
	public string Location;
	public List<Class> Classes = new List<Class>();

	public Area(string name) {
		Name = name;
	}

	/// <summary>
	/// In this stub a build fails only when the FailBuild hook says so, and a success just appends
	/// the area to Areas; nothing is laid out and no constraint is checked, whereas in the game a
	/// build can fail when no room meets the area's constraints.
	/// </summary>
	public bool Build() {
		if (FailBuild != null && FailBuild(this)) {
			return false;
		}
		RandomMap.Areas.Add(this);
		return true;
	}

	public void SetLocation(float x, float y) { Location = RandomMap.Text(x) + "," + RandomMap.Text(y); }
	public void SetLocPlayer(int player) { SetLocation(RandomMap.PlayerX[player], RandomMap.PlayerY[player]); }
	public void AddToClass(Class areaClass) { Classes.Add(areaClass); }
	public void SetQuest(bool quest) { }
	/// <summary>
	/// SetSize and the setters below keep nothing in this stub, so an area's size, mix, cliffs,
	/// elevation and forest leave no trace in the records, although the game applies them to the
	/// area it lays out.
	/// </summary>
	public void SetSize(float minFraction, float maxFraction) { }
	public void SetCoherence(float coherence) { }
	public void SetMix(string mix) { }
	public void SetWarnFailure(bool warn) { }
	public void SetCliffType(string cliffType) { }
	public void AddConstraint(Constraint constraint) { }
	public void SetCliffEdge(int edges, float edgeFraction, float gapFraction, float edgeFalloff, int edgeMask) { }
	public void SetCliffHeight(float height, float ramp, float rampWidth, bool relative) { }
	public void AddInfluenceSegment(float x1, float y1, float x2, float y2) { }
	public void SetSmoothDistance(int distance) { }
	public void SetObeyWorldCircleConstraint(bool obey) { }
	public void SetMinBlobs(int blobs) { }
	public void SetMaxBlobs(int blobs) { }
	public void SetMinBlobDistance(float distance) { }
	public void SetMaxBlobDistance(float distance) { }
	public void SetBaseHeight(float height) { }
	public void SetElevationType(ElevationType type) { }
	public void SetElevationEdgeFalloffDist(float distance) { }
	public void SetElevationRelative(bool relative) { }
	public void SetHeightBlend(int blend) { }
	public void SetForestType(string forestType) { }
	public void SetForestDensity(float density) { }
	public void SetForestClumpiness(float clumpiness) { }
	public void SetForestUnderbrush(float underbrush) { }
}

public class ObjectDef {
	public readonly string Name;
	public List<ObjectItem> Items = new List<ObjectItem>();

	public ObjectDef(string name) {
		Name = name;
	}

	public void AddItem(string type, int count, float clusterDistance) {
		Items.Add(new ObjectItem { Type = type, Count = count, ClusterDistance = clusterDistance });
	}

	public void PlaceAtLoc(int player, float x, float y, int count) {
		PlaceInArea(player, RandomMap.Text(x) + "," + RandomMap.Text(y), count);
	}

	public void PlaceInArea(int player, string areaName, int count) {
		RandomMap.Placements.Add(new Placement { Name = Name, Items = new List<ObjectItem>(Items), Player = player, Count = count, Where = areaName });
	}

	public void SetMinDistance(float distance) { }
	public void SetMaxDistance(float distance) { }
	public void AddConstraint(Constraint constraint) { }
	public void AddToClass(Class objectClass) { }
	public void SetWarnFailure(bool warn) { }
}

public abstract class RandomMap {
	// Filled by the host.
	public static Dictionary<string, string> Settings = new Dictionary<string, string>();
	public static int PlayerCount;
	public static List<ExternalObject> ExternalObjects = new List<ExternalObject>();

	// The records.
	public static int MapWidth;
	public static int MapHeight;
	public static float Status;
	public static string BaseMix;
	public static string MapType;
	public static List<Area> Areas;
	public static List<Placement> Placements;
	public static List<TriggerEffect> Effects;
	public static float[] PlayerX;
	public static float[] PlayerY;
	private static string m_CurrentTrigger;
	private static float m_SectionFrom;
	private static float m_SectionTo;
	private static Random m_Random = new Random();

	protected RandomMap() {
		MapWidth = 0;
		MapHeight = 0;
		Status = 0f;
		BaseMix = null;
		MapType = null;
		Areas = new List<Area>();
		Placements = new List<Placement>();
		Effects = new List<TriggerEffect>();
		PlayerX = new float[0];
		PlayerY = new float[0];
		m_CurrentTrigger = null;
		m_SectionFrom = 0f;
		m_SectionTo = 1f;
	}

	public abstract void Main();

	public static string Text(float value) {
		return value.ToString(CultureInfo.InvariantCulture);
	}

	//--------------------------------------------------------------------------
	//
	// Settings, players and the quest's objects
	//
	//--------------------------------------------------------------------------

	public static string VariableGet(string name, string defaultValue) {
		string value;
		return Settings.TryGetValue(name, out value) ? value : defaultValue;
	}

	public static int GetPlayerCount() {
		return PlayerCount;
	}

	public static List<ExternalObject> GetExternalObjects() {
		return ExternalObjects;
	}

	public static void SetPlacementSection(float from, float to) {
		m_SectionFrom = from;
		m_SectionTo = to;
	}

	// Players 1 to PlayerCount stand evenly spread over the placement section (fractions of a
	// turn), on the circle of the given radius around the center. The third value is ignored.
	public static void PlacePlayersCircular(float minRadius, float maxRadius, float ignored) {
		PlayerX = new float[PlayerCount + 1];
		PlayerY = new float[PlayerCount + 1];
		for (int i = 1; i <= PlayerCount; i++) {
			float radius = RandFloat(minRadius, maxRadius);
			double angle = 2.0 * Math.PI * (m_SectionFrom + (m_SectionTo - m_SectionFrom) * (i - 0.5) / PlayerCount);
			PlayerX[i] = 0.5f + radius * (float)Math.Cos(angle);
			PlayerY[i] = 0.5f + radius * (float)Math.Sin(angle);
		}
	}

	public static void SetPlacementTeam(int team) { }

	//--------------------------------------------------------------------------
	//
	// Map
	//
	//--------------------------------------------------------------------------

	public static void Info(string text) {
		Console.WriteLine(text);
	}

	public static void SetStatusText(string text, float progress) {
		Status = progress;
	}

	public static void SetMapSize(int width, int height) {
		MapWidth = width;
		MapHeight = height;
	}

	public static void InitializeAsLandWithMix(string mix, float height, float variation) {
		BaseMix = mix;
	}

	public static void SetMapType(string mapType) {
		MapType = mapType;
	}

	public static void SetMapElevationParameters(ElevationType type, float frequency, int octaves, float persistence, float variation) { }

	// A tile is one square meter.
	public static float AreaTilesToFraction(int tiles) {
		return tiles / ((float)MapWidth * MapHeight);
	}

	public static float XFractionToMeters(float fraction) {
		return fraction * MapWidth;
	}

	// Both bounds are included.
	public static int RandInt(int min, int max) {
		return m_Random.Next(min, max + 1);
	}

	public static float RandFloat(float min, float max) {
		return min + (float)m_Random.NextDouble() * (max - min);
	}

	//--------------------------------------------------------------------------
	//
	// Triggers
	//
	//--------------------------------------------------------------------------

	public static void CreateTrigger(string name) {
		m_CurrentTrigger = name;
	}

	public static void AddTriggerEffect(string name) {
		Effects.Add(new TriggerEffect { Trigger = m_CurrentTrigger, Name = name });
	}

	public static void SetTriggerEffectParam(string name, string value, bool overwrite) {
		Effects[Effects.Count - 1].Params.Add(new KeyValuePair<string, string>(name, value));
	}

	public static void SetTriggerEffectParamInt(string name, int value, bool overwrite) {
		SetTriggerEffectParam(name, value.ToString(CultureInfo.InvariantCulture), overwrite);
	}

	public static void SetTriggerEffectParamFloat(string name, float value, bool overwrite) {
		SetTriggerEffectParam(name, Text(value), overwrite);
	}

	public static void SetTriggerEffectParamArmy(string name, int player, int army, bool overwrite) {
		SetTriggerEffectParam(name, player + "," + army, overwrite);
	}

	public static void SetTriggerEffectParamUnit(string name, int unitID, bool overwrite) {
		SetTriggerEffectParamInt(name, unitID, overwrite);
	}
}
