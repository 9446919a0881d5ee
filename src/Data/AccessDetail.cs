/*
 * Holds an id, an access time and a usage count as public fields.
 */
using System;

namespace Cydenia.Data;

public class AccessDetail {

    public long id;
    public DateTimeOffset accessedOn;
    public int usageCount;

    /// <summary>
    /// accessedOn is not set here, so it keeps the default DateTimeOffset value.
    /// </summary>
    public AccessDetail() {

        this.id = 0;
        this.usageCount = 0;

    }

}
