// The host's part: what game code does with the two scripts.
using System.Collections.Generic;

// A message prints only while its level's switch is on and its key is in filters; plain Log,
// LogWarning and LogError use the key Default.
Debugger.enableLog = true;
Debugger.enableLogWarning = true;
Debugger.enableLogError = true;
Debugger.filters.Add("Default");
Debugger.filters.Add("Net");

var player = new Player();
// With showMember the serialized form, starting 解析=, is printed; without it the object is passed
// on as it is.
Debugger.Log(player, showMember: true);
Debugger.Log(player);
Debugger.LogWarning("low health");
Debugger.LogErrorAddKey("Net", player, showMember: true);
Debugger.LogAddKey("Audio", "not in filters, so not printed");
System.Console.WriteLine(Debugger.ObjectToString(new[] { 1, 2, 3 }));

class Player
{
    public string Name { get; set; } = "Alsa";
    public int Level { get; set; } = 7;
    public List<string> Items { get; set; } = new List<string> { "sword", "shield" };
    public Dictionary<string, int> Stats { get; set; } = new Dictionary<string, int> { ["hp"] = 90, ["mp"] = 40 };
}
