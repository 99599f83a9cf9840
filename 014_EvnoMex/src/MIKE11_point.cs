/*
 * Holds one point of a river branch: its map coordinates, its chainage, the branch name with two
 * branch chainages, a user-defined flag and an index used for ordering.
 */
using System;

namespace EvnoMex
{
    public class MIKE11_point
    {
        public int index;
        public string branchName;
        public double X;
        public double Y;
        public double Chainage;
        public double branchChainage1;
        public double branchChainage2;
        public bool userDefined;

        public MIKE11_point()
        {
            index = -1;
            branchName = "";
            branchChainage1 = -1;
            branchChainage2 = -1;
            X = 0;
            Y = 0;
            Chainage = 0;
            userDefined = true;
        }

        /// <summary>
        /// Argument order differs from field order: the two branch chainages come before x and y.
        /// </summary>
        public MIKE11_point(int ind, string br, double brch1, double brch2, double x, double y, double chainage, bool defined)
        {
            index = ind;
            branchName = br;
            branchChainage1 = brch1;
            branchChainage2 = brch2;
            X = x;
            Y = y;
            Chainage = chainage;
            userDefined = defined;
        }

        /// <summary>
        /// Orders by index alone, so two points with equal index compare as 0 whatever their
        /// coordinates or chainage.
        /// </summary>
        public int CompareTo(MIKE11_point y)
        {
            return (this.index.CompareTo(y.index));
        }
    }
}
