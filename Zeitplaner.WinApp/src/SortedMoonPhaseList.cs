/*
 * Keeps moon phase values ordered by ascending date; Add inserts each value at its sorted
 * position, and MoonPhaseValue reads one by index.
 */
using System.Collections.Generic;

namespace Zeitplaner.WinApp
  {
  public class SortedMoonPhaseList
    {
    public void Add(MoonPhaseValue data)
      {
      int i = 0;
      foreach (MoonPhaseValue value in _dates)
        {
        // The comparison is strict, so a value whose date equals an existing one goes before it.
        if (data.Date > value.Date)
          {
          i++;
          }
        else
          {
          break;
          };
        }

      _dates.Insert(i, data);
      }

    public MoonPhaseValue MoonPhaseValue(int i)
      {
      return _dates[i];
      }

    List<MoonPhaseValue> _dates = new List<MoonPhaseValue>();
    }
  }
