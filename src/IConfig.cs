/*
 * Contract for config tables that receive rows of parsed string cells.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IConfig
{
    void resetData(List<List<string>> data);
}
