/*
 * Event arguments carrying a measurement's results as a list of entries, each pairing a byte
 * address with a value and an alarm reference.
 */
using System;
using System.Collections.Generic;

using zendeNia.Alarm;

namespace zendeNia.Sensor
{
    public class Cl_Adress_Value_Pair
    {
        public byte Adress;
        public double Value;
        public Cl_Alarm Alarm;

        public Cl_Adress_Value_Pair()
        {
        }

        public Cl_Adress_Value_Pair(byte byAdress, double dValue, Cl_Alarm alarm)
        {
            this.Adress = byAdress;
            this.Value = dValue;
            this.Alarm = alarm;
        }
    }

    public class EventArgs_MessungComplete : EventArgs
    {
        public List<Cl_Adress_Value_Pair> Entries;

        public EventArgs_MessungComplete()
        {
            // Starting with an empty list means handlers of a default-built instance can iterate
            // Entries without a null check.
            this.Entries = new List<Cl_Adress_Value_Pair>();
        }

        public EventArgs_MessungComplete(List<Cl_Adress_Value_Pair> pairs)
        {
            // The caller's list is kept by reference, so later changes to it are visible here;
            // null is stored as given.
            this.Entries = pairs;
        }
    }
}
