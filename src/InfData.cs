/*
 * Collects name/value string pairs in two parallel public arrays, where ParameterName[i] belongs
 * with Value[i].
 */
using System;

namespace ralnelin
{
    public class InfData
    {
        public String[] ParameterName;
        public String[] Value;

        public  InfData()
        {
            ParameterName = new String[0];
            Value = new String[0];
        }

        public void AddInformationString (String ParameterName, String Value)
        {
            // Both arrays are rebuilt one element longer and the new pair is written at the old
            // length, so each call adds exactly one pair.
            String[] newPar = this.ParameterName;
            this.ParameterName = new String[newPar.Length + 1];
            Array.Copy(newPar, this.ParameterName, newPar.Length);
            this.ParameterName[newPar.Length] = ParameterName;
            
            String[] newVal = this.Value;
            this.Value = new String[newVal.Length + 1];
            Array.Copy(newVal, this.Value, newVal.Length);
            this.Value[newVal.Length] = Value;

        }
    }
}
