/*
 * Holds editable piece weights keyed by piece id, plus a color map keyed by number.
 */
using BrataRen.TenTenWorldTour.LevelEditor.Grid;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    public class PieceWeights {
        private Dictionary<string, float> pieceWeights = new Dictionary<string, float>();
        private Dictionary<int, float> pieceColors = new Dictionary<int, float>();
        public PieceWeights() {

        }

        public void AddPieceToWeightList(string id, int color = 0) {
            // Dictionary.Add throws if the id is already listed; the piece starts at weight 0.
            pieceWeights.Add(id, 0);
        }

        public void SetPieceWeight(string id, float weight) {
            // The indexer adds an unlisted id as well as overwriting a listed one.
            pieceWeights[id] = weight;
        }

        public void SetPieceColor(string id, int color) {
        }

        public void RemovePieceFromWeightList(string id) {
            pieceWeights.Remove(id);
        }

        public void ClearPieceWeights() {
            pieceWeights.Clear();
            pieceColors.Clear();
        }

        public void Load(Dictionary<string, float> newWeights, Dictionary<int, float> newColors) {

            // The passed dictionary itself becomes the stored map, so later edits through either
            // reference affect both.
            pieceWeights = newWeights;

            // A null color map keeps the current colors.
            if (newColors != null) pieceColors = newColors;
        }
        public PieceWeightsComponent GetPieceWeights() {
            return null;
        }
    }
}
