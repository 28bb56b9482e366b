/*
 * Parses one stored state text and its action into a fixed-size network input paired with the
 * target Q-value. The state is split on ';' and each needed feature is found by prefix. Seven
 * single-digit feature values and two pairs of scandal level and Y/N flag give eleven values; the
 * action's mapped index is the twelfth, and 28 zeros pad the input to INPUT_COUNT. Input order is
 * fixed and must match whatever builds inputs at run time.
 */
using Delver;
using System;

namespace Game
{
    internal class QTableNeuralData
    {
        private readonly string action;
        private readonly NeuralInput input;
        private readonly float qValue;
        public const int INPUT_COUNT = 40;

        public QTableNeuralData( string state, string action, float qValue ) {
            this.action = action;
            this.qValue = qValue;
            
            string[] features = state.Split( ';' );
            input = new NeuralInput();

            // General
            input.Add( GetFeatureValue( FindFeature( features, "Reputation" ) ) );
            input.Add( GetFeatureValue( FindFeature( features, "OpponentReputation" ) ) );
            input.Add( GetFeatureValue( FindFeature( features, "MatchingConcern" ) ) );
            input.Add( GetFeatureValue( FindFeature( features, "TotalConcern" ) ) );

            // Patron
            input.Add( GetFeatureValue( FindFeature( features, "FundsPatron" ) ) );
            input.Add( GetFeatureValue( FindFeature( features, "InfluencePatron" ) ) );
            input.Add( GetFeatureValue( FindFeature( features, "PopularityPatron" ) ) );

            // Unchecked Scandals
            string scandalCount = FindFeature( features, "Scandal" );
            input.Add( GetScandalLevel( scandalCount ) );
            input.Add( GetUncheckedScandalValue( scandalCount ) );

            // Opponent Scandals
            string opponentScandal = FindFeature( features, "OpponentScandal" );
            input.Add( GetScandalLevel( opponentScandal ) );
            input.Add( GetUncheckedScandalValue( opponentScandal ) );

            // Action
            int actionInput = TaskIds.ResolveMappedIndex( action );
            // The action is a single number, its mapped index, not a one-hot block.
            input.Add( actionInput );

            // Zeros as padding to simplify training by keeping the input layer a standard size count.
            int zeroCount = INPUT_COUNT - input.Count;
            for (int i = 0; i < zeroCount; i++)
                input.Add( 0 );

            Assertion.Assert( input.Count == INPUT_COUNT );
        }

        /// <summary>
        /// Returns the first trimmed feature that starts with the name, so order matters when one
        /// name is a prefix of another; trimming drops the space left after each ';', and
        /// 'Reputation' never matches 'OpponentReputation'.
        /// </summary>
        private static string FindFeature(string[] features, string feature) {
            foreach (string f in features) {
                string trim = f.Trim();
                if (trim.StartsWith( feature ))
                    return trim;
            }

            Assertion.Assert( false, "Can't find substate" );
            return null;
        }

        /// <summary>
        /// Reads the character just before the last one, the digit before a closing parenthesis:
        /// 'FundsPatron(3)' gives 3. Only single digits work; a non-digit gives -1 from
        /// Char.GetNumericValue.
        /// </summary>
        private static int GetFeatureValue(string feature) {
            int value = (int)Char.GetNumericValue( feature[feature.Length - 2] );
            return value;
        }

        /// <summary>
        /// Reads the single digit right after the first '('.
        /// </summary>
        private static int GetScandalLevel(string feature) {
            int parenthesisIndex = feature.IndexOf( '(' );
            int value = (int)Char.GetNumericValue( feature[parenthesisIndex + 1] );
            return value;
        }

        /// <summary>
        /// Reads the second-to-last character as a flag: 'Y' gives 1, 'N' gives 0, anything else
        /// -1.
        /// </summary>
        private static int GetUncheckedScandalValue(string feature) {
            char scandalChar = feature[feature.Length - 2];
            int result = -1;
            
            if (scandalChar == 'N')
                result = 0;
            else if (scandalChar == 'Y')
                result = 1;

            return result;
        }

        public NeuralInput Input {
            get {
                return input;
            }
        }

        public float QValue {
            get {
                return qValue;
            }
        }
        
        public string Action {
            get {
                return action;
            }
        }
    }
}
