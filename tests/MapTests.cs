/*
 * Runs the whole script against the recording RandomMap and checks what it built. xUnit calls the
 * constructor before each test to reset the host inputs and the failure hook, and the script's own
 * constructor then empties the records. Built counts areas by name prefix and Placed selects
 * placements by exact name. Counts sums the placement counts for each kind, in the order the
 * expected arrays use.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The stand-in's records are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MapTests {
	private static readonly string[] m_QuestAreas = { "Quest_Area_A", "Quest_Area_B", "Quest_Area_C" };

	// The game's part, as the example does it: one player, one quest target in each quest area.
	public MapTests() {
		RandomMap.Settings.Clear();
		RandomMap.PlayerCount = 1;
		RandomMap.ExternalObjects.Clear();
		foreach (string area in m_QuestAreas) {
			RandomMap.ExternalObjects.Add(new ExternalObject("QuestTarget", 0, area));
		}
		Area.FailBuild = null;
	}

	private static int Built(string prefix) {
		return RandomMap.Areas.Count(area => area.Name.StartsWith(prefix));
	}

	private static IEnumerable<Placement> Placed(string name) {
		return RandomMap.Placements.Where(placement => placement.Name == name);
	}

	// Hills, forests, gold, stone, herds, predator groups, berry groups, straggler groups, nuggets.
	private static int[] Counts() {
		return new[] {
			Built("hill"), Built("forest"),
			Placed("GoldMine").Sum(p => p.Count), Placed("StoneMine").Sum(p => p.Count),
			Placed("herd").Sum(p => p.Count), Placed("dangerous").Sum(p => p.Count),
			Placed("BerryBush").Sum(p => p.Count), Placed("straggler tree").Sum(p => p.Count),
			Placed("nugget").Sum(p => p.Count)
		};
	}

	[Fact]
	public void StandardMapIsBuiltWhole() {
		RandomMap.Settings["mapSize"] = "Standard";
		new RMScript().Main();
		// A Standard map is 334 meters wide.
		Assert.Equal(334, RandomMap.MapWidth);
		Assert.Equal(1f, RandomMap.Status);
		Area player = RandomMap.Areas.Single(area => area.Classes.Any(c => c.Name == "player"));
		Assert.Equal(RandomMap.Text(RandomMap.PlayerX[1]) + "," + RandomMap.Text(RandomMap.PlayerY[1]), player.Location);
		foreach (string questArea in m_QuestAreas) {
			Assert.Single(RandomMap.Areas, area => area.Name == questArea);
			Assert.Single(RandomMap.Placements, p => p.Where == questArea && p.Items.Single().Type == "QuestTarget");
		}
		Assert.Equal(3, RandomMap.Areas.Count(area => area.Classes.Any(c => c.Name == "cliff")));
		Assert.Equal(new[] { 10, 12, 12, 12, 11, 5, 6, 80, 10 }, Counts());
		int herdSize = Placed("herd").First().Items.Single().Count;
		// The herd size is drawn once, from 6 to 8 inclusive, and every herd placement must use
		// that same size.
		Assert.InRange(herdSize, 6, 8);
		Assert.All(Placed("herd"), p => Assert.Equal("Deer x" + herdSize, p.Items.Single().Type + " x" + p.Items.Single().Count));
		Assert.All(Placed("dangerous"), p => Assert.Equal("Wolf x2", p.Items.Single().Type + " x" + p.Items.Single().Count));
	}

	[Theory]
	[InlineData("small", 282, new[] { 5, 6, 6, 6, 5, 2, 3, 40, 5 })]
	[InlineData("LARGE", 379, new[] { 20, 24, 24, 24, 23, 11, 12, 160, 20 })]
	[InlineData("Huge", 334, new[] { 10, 12, 12, 12, 11, 5, 6, 80, 10 })]
	public void MapSizeSettingSetsSizeAndCounts(string mapSize, int meters, int[] counts) {
		RandomMap.Settings["mapSize"] = mapSize;
		new RMScript().Main();
		Assert.Equal(meters, RandomMap.MapWidth);
		Assert.Equal(counts, Counts());
	}

	[Fact]
	public void FiveForestFailuresInARowEndTheForests() {
		int tried = 0;
		// The increment always makes the test true, so every forest build fails and is counted.
		// With five tries the forests stop, yet the script goes on and still places gold.
		Area.FailBuild = area => area.Name.StartsWith("forest") && ++tried > 0;
		new RMScript().Main();
		Assert.Equal(5, tried);
		Assert.Single(Placed("GoldMine"));
	}

	[Fact]
	public void ForestFailuresShortOfFiveInARowDoNotEndTheForests() {
		int tried = 0;
		// Four failures, then a success, and again.
		Area.FailBuild = area => area.Name.StartsWith("forest") && ++tried % 5 != 0;
		new RMScript().Main();
		Assert.Equal(12, tried);
		Assert.Equal(2, Built("forest"));
	}

	[Theory]
	[InlineData("33", 2, "225", "0.27", "0.27")]
	[InlineData("99", 4, "700", "0.7", "0.7")]
	[InlineData(null, 0, "150", "0.18", "0.15")]
	public void PlayerLevelSetsTierAndNugget(string level, int tier, string hp, string melee, string ranged) {
		if (level != null) {
			RandomMap.Settings["playerLevel"] = level;
		}
		new RMScript().Main();
		// Field shows the enum's integer value: 0 for Hitpoints, 1 for MeleeDps and 2 for
		// RangedDps.
		Assert.Equal(new[] {
			"Quest Var Set(QVName=GT_PlayerTier, Value=" + tier + ")",
			"Modify ProtoUnit(PlayerID=0, ProtoUnit=Nugget, Field=0, Delta=" + hp + ", Relativity=Absolute)",
			"Modify ProtoUnit(PlayerID=0, ProtoUnit=Nugget, Field=1, Delta=" + melee + ", Relativity=Absolute)",
			"Modify ProtoUnit(PlayerID=0, ProtoUnit=Nugget, Field=2, Delta=" + ranged + ", Relativity=Absolute)"
		}, RandomMap.Effects.Select(effect => effect.ToString()));
	}
}
