/*
 * Runs the map script once from the command line and prints what RandomMap recorded. Each argument
 * becomes a setting; then one player and three quest targets for player 0 are set up, and
 * RMScript.Main runs. Afterwards the map size, status, built areas with their classes, placements
 * and trigger effects are read back from RandomMap's static fields.
 */
using System;
using System.Collections.Generic;

// Does the game's part: settings from name=value arguments, one player, one quest target in each
// quest area. Then runs the script and prints what the engine stand-in kept.
public static class Program {
	public static void Main(string[] args) {
		foreach (string arg in args) {
			// The limit of two keeps any later '=' in the value, so "a=b=c" gives the key a and
			// the value b=c.
			string[] pair = arg.Split('=', 2);
			RandomMap.Settings[pair[0]] = pair[1];
		}
		RandomMap.PlayerCount = 1;
		RandomMap.ExternalObjects.Add(new ExternalObject("QuestTarget", 0, "Quest_Area_A"));
		RandomMap.ExternalObjects.Add(new ExternalObject("QuestTarget", 0, "Quest_Area_B"));
		RandomMap.ExternalObjects.Add(new ExternalObject("QuestTarget", 0, "Quest_Area_C"));
		// The RandomMap constructor empties the records but leaves Settings, PlayerCount and
		// ExternalObjects as they are, so the inputs filled above reach the script.
		new RMScript().Main();

		Console.WriteLine("map: " + RandomMap.MapWidth + "m x " + RandomMap.MapHeight + "m, status " + RandomMap.Text(RandomMap.Status));
		foreach (Area area in RandomMap.Areas) {
			List<string> classes = new List<string>();
			foreach (Class areaClass in area.Classes) {
				classes.Add(areaClass.Name);
			}
			// Location is null for an area that was never given a location, and prints as "-".
			Console.WriteLine("area " + area.Name + " at " + (area.Location ?? "-") + " [" + string.Join(", ", classes) + "]");
		}
		foreach (Placement placement in RandomMap.Placements) {
			List<string> items = new List<string>();
			foreach (ObjectItem item in placement.Items) {
				items.Add(item.Count + " " + item.Type);
			}
			Console.WriteLine("place " + placement.Name + " (" + string.Join(", ", items) + ") x" + placement.Count + " for player " + placement.Player + " in " + placement.Where);
		}
		foreach (TriggerEffect effect in RandomMap.Effects) {
			Console.WriteLine("effect " + effect.Trigger + ": " + effect);
		}
	}
}
