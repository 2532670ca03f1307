/*
 * Collects moon rise and set times for one date as a list sorted by time, then formats them as one
 * text line. Add keeps only the rise or set that falls on the requested day and inserts it in time
 * order. ToString first drops adjacent entries of the same kind, then joins the rest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
  {
  public class SortedMoonTimesList
    {
    public void Add(Zeitplaner.Business.SunMoonCalc.RSTimes times, DateTime forDate, bool isOriginDate)
      {
      // A rise or set on a neighbouring day is skipped, so a call may add zero, one or two
      // entries.
      if (times.Rise.Date == forDate.Date)
        AddToList(new MoonTimes(times.Rise, true, isOriginDate));
      if (times.Set.Date == forDate.Date)
        AddToList(new MoonTimes(times.Set, false, isOriginDate));
      }

    private void AddToList(MoonTimes times)
      {
      int i = 0;
      foreach (MoonTimes value in _timeList)
        {
        if (times.DateTime > value.DateTime)
          {
          i++;
          }
        else
          {
          break;
          };
        }

      _timeList.Insert(i, times);
      }

    private void DeleteDoubleValue()
      {
      // Each pass removes only the last adjacent same-kind pair it finds, so the loop repeats
      // until rises and sets alternate.
      int i = -1;
      do
        {
        i = -1;
        for (int j = 1; j < _timeList.Count; j++)
          {
          if (_timeList[j - 1].Rise == _timeList[j].Rise)
            {
            // Of two neighbours, the one from the origin date stays; if both are, the later one is
            // removed.
            if (_timeList[j - 1].IsOriginDate)
              i = j;
            else
              i = j - 1;
            }
          }

        if (i >= 0)
          {
          _timeList.RemoveAt(i);
          }
        }
      while (i >= 0);
      }

    public override String ToString()
      {
      // This changes the list, so a second call can show fewer entries than were added.
      DeleteDoubleValue();
      string str = "";
      foreach (MoonTimes times in _timeList)
        {
        // Two spaces separate entries, but none goes before the first.
        if (!string.IsNullOrEmpty(str))
          str += "  ";
        if (times.Rise)
          str += "Aufgang: ";
        else
          str += "Untergang: ";
        str += times.DateTime.ToString("HH:mm", CultureInfo.CurrentCulture);
        }

      return str;
      }

    List<MoonTimes> _timeList = new List<MoonTimes>();
    }
  }
