/*
 * Holds a list of tag paths, a list of tag colors and a note, under a Version that the constructor
 * fixes at 1.
 */
using System.Collections.Generic;

namespace Cydenia.Model;

public class Ads
{
    public Ads()
    {
        Version = 1;
    }

    public int Version { get; }

    public IEnumerable<string> TagPaths { get; set; }

    public IEnumerable<string> TagColors { get; set; }

    public string Note { get; set; }
}
