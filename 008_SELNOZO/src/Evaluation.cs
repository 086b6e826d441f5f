/*
 * Rates one compaction measurement from its direction, frequency, load and end-of-compaction flag.
 * evaluate returns 0, 50, 100 or -1 and sets mod to the matching protocol mode, with load
 * thresholds taken relative to Control.sollAuflast.
 */
using obmeno.Util;
using OBMENO_VerdichtungsProtokoll;
using System;

namespace SELNOZO
{
    public class Evaluation
    {
        public int Rating { get; set; }
        public double Load { get; set; }
        public int Frq { get; set; }
        public int Position { get; set; }
        public DateTime Time { get; set; }
        public int Direction { get; set; }
        public bool End_of_compaction { get; set; }
        public bool Vizualize { get; set; }

        public Protokoll.Mode mod { get; set; }

        /// <summary>
        /// The -1 values mark load, frequency and rating as not yet measured. A Load of -1 stays
        /// under any nonnegative threshold, so evaluate returns 0 for it.
        /// </summary>
        public Evaluation()
        {
            Rating = -1;
            Load = -1;
            Frq = -1;
            Position = 0;
            Time = DateTime.Now;
            Direction = 0;
            End_of_compaction = false;
            Vizualize = false;
        }
       
        public void Init(double load, int frq)
        {

            Frq = frq;
            Load = load;
        }

        /// <summary>
        /// Example with sollAuflast 100: Direction 1, Frq 45, Load 96 and End_of_compaction true.
        /// This passes the frequency gate of 37 and the load floor of 80, misses the 80 to 95 band
        /// and falls in the 40 to 50 range, so mod becomes rueck and 100 is returned.
        /// </summary>
        public int evaluate()
        {
            if (Direction == 0)
            {
                mod = Protokoll.Mode.vor;
                if (Frq < 32)
                {
                    return 0;
                }
            }
            if (Direction == 1)
            {
                mod = Protokoll.Mode.vorRueck;
                if (Frq < 37)
                {
                    return 0;
                }
            }



            // Applies to every direction; only Direction 0 and 1 have a frequency gate before it.
            if (Load < 0.8 * Control.sollAuflast)
            {
                return 0;
            }
            else
            {
                if (End_of_compaction != true)
                {
                    return 0;
                }
                else
                {
                    if (End_of_compaction == true)
                    {
                        // A load from 80 up to but not including 95 percent of sollAuflast gives
                        // 50 whatever the frequency or direction.
                        if ((Load >= (0.8 * Control.sollAuflast)) && (Load < (0.95 * Control.sollAuflast)))
                        {
                            return 50;
                        }
                        if (Direction == 0)
                        {
                            if (Frq >= 32 && Frq < 35)
                            {
                                return 50;
                            }
                        }



                        if (Direction == 1)
                        {
                            if (Frq >= 37 && Frq < 40)
                            {
                                //Rüctwärts
                                mod = Protokoll.Mode.rueck;
                                return 50;
                            }

                            if ((Frq < 50) && (Frq >= 40))
                            {
                                //Rüctwärts
                                mod = Protokoll.Mode.rueck;
                                return 100;
                            }

                            if (Frq >= 50 && Frq < 55)
                            {
                                //Rüctwärts
                                mod = Protokoll.Mode.vorRueck;
                                return 50;
                            }

                            if (Frq >= 55)
                            {
                                //Rüctwärts
                                mod = Protokoll.Mode.vorRueck;
                                return 100;
                            }
                        }

                        if (Direction == 0)
                        {
                            if (Frq >= 35)
                            {
                                mod = Protokoll.Mode.vor;
                                return 100;
                            }
                        }

                    }
                }

                // Reached only when Direction is neither 0 nor 1 and the load is at least 95
                // percent; Direction 0 and 1 return earlier for every frequency that passed their
                // gates.
                return -1;

            }
        }
        

       
    }

}
