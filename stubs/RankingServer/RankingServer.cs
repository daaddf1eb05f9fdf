// Stand-in for the game's ranking server, which is not rebuilt: an in-process server that answers a
// request code with text. It keeps the scores it is given and answers the world rankings best first.
using System.Collections.Generic;
using System.Linq;

public static class RankingServer
{
    const int WorldRankings = 301;
    const int UploadMaxScore = 302;

    // name -> (score, avatar); a name keeps its best score.
    static Dictionary<string, (int score, string avatar)> scores = new Dictionary<string, (int, string)>();

    /// <summary>
    /// UploadMaxScore takes "name,score,avatar" and answers "ok". WorldRankings takes a score and
    /// answers the place that score would take (0 is the best), then a line a player, best first:
    /// "rank,name,score,avatar". Any other code answers "".
    /// </summary>
    public static string Request(int code, string data)
    {
        if (code == UploadMaxScore)
        {
            var cells = data.Split(',');
            int score = int.Parse(cells[1]);
            if (!scores.TryGetValue(cells[0], out var kept) || kept.score < score)
            {
                scores[cells[0]] = (score, cells[2]);
            }
            return "ok";
        }
        if (code == WorldRankings)
        {
            int sent = int.Parse(data);
            var rows = scores.OrderByDescending(p => p.Value.score).ToList();
            var lines = new List<string> { rows.Count(p => p.Value.score > sent).ToString() };
            for (int i = 0; i < rows.Count; i++)
            {
                lines.Add(i + "," + rows[i].Key + "," + rows[i].Value.score + "," + rows[i].Value.avatar);
            }
            return string.Join("\n", lines);
        }
        return "";
    }
}
