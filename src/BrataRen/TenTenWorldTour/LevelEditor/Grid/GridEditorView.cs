/*
 * Drives the editor's side panel: a category list whose buttons open an element list, Add/Remove
 * tool buttons, and a color input with a preview swatch. Choices flow one way into the GridEditor
 * through its Set methods, so the editor must be assigned with SetEditor before any button is
 * used. Elements are grouped by category once in InitializeElements, and the element list is
 * rebuilt each time a category is opened.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.UI;

namespace BrataRen.TenTenWorldTour.LevelEditor.Grid {
    public class GridEditorView : MonoBehaviour {
        [SerializeField]
        private ListController categoryList;
        [SerializeField]
        private ListController elementList;
        [SerializeField]
        private Button addButton;
        [SerializeField]
        private Button removeButton;
        [SerializeField]
        private Text currentTool;
        [SerializeField]
        private Image currentElement;
        [SerializeField]
        private InputField currentColor;
        [SerializeField]
        private Image currentColorImage;

        private string openCategory;
        /// <summary>
        /// Category name to its elements, filled by InitializeElements and read when a category or
        /// element is chosen.
        /// </summary>
        private Dictionary<string, List<Element>> elements;
        private GridEditor editor;

        void Awake() {
            Debug.Log("Initialized GridEditorView");

            addButton.onClick.AddListener(onAddButtonClicked);
            removeButton.onClick.AddListener(onRemoveButtonClicked);
            currentColor.onValueChanged.AddListener(onColorChanged);

            // If editor is not yet set, this call only logs a warning; GridEditor calls
            // SyncColorWithEditor after SetEditor to apply the starting text.
            onColorChanged(currentColor.text);
        }

        void OnDestroy() {
            addButton.onClick.RemoveListener(onAddButtonClicked);
            removeButton.onClick.RemoveListener(onRemoveButtonClicked);
            currentColor.onValueChanged.RemoveListener(onColorChanged);
        }

        private void onColorChanged(string value) {
            if(editor == null) {
                Debug.LogWarning("[WARN][GridEditorView] 'editor' is null, can't change color!");
                return;
            }

            // The raw text goes to the editor even when it is not a valid color; only the preview
            // swatch waits for a parseable value.
            editor.SetCurrentColor(value);

            // Text outside 6 to 8 characters never reaches HexToColor; inside that range, a value
            // it rejects by throwing leaves the swatch as it was.
            if(value.Length >= 6 && value.Length <= 8) {
                try {
                    currentColorImage.color = Util.HexToColor(value);
                } catch(Exception) {}
            }
        }

        private void onAddButtonClicked() {
            SelectTool("Add");
        }

        private void onRemoveButtonClicked() {
            SelectTool("Remove");
        }

        public void SetEditor(GridEditor editor) {
            this.editor = editor;
        }

        public void SyncColorWithEditor() {
            if(currentColor != null && editor != null) {
                onColorChanged(currentColor.text);
            }
        }

        public void InitializeElements(List<Element> elements) {
            Dictionary<string, List<Element>> dict = new Dictionary<string, List<Element>>();
            foreach(Element elem in elements) {
                if(!dict.ContainsKey(elem.category)) {
                    dict.Add(elem.category, new List<Element>());
                }

                dict[elem.category].Add(elem);
            }

            this.elements = dict;

            List<string> categories = dict.Keys.ToList<string>();
            categoryList.CreateList(categories.Count,
                (i, o) => {
                    // i is the lambda's own parameter, so each button's closure opens the category
                    // at its own index.
                    o.GetComponentInChildren<Text>().text = categories[i];
                    o.GetComponent<Button>().onClick.AddListener(
                        () => {
                            onCategorySelected(categories[i]);
                        });
                },
                o => {
                    o.GetComponent<Button>().onClick.RemoveAllListeners();
                });
        }

        private void onCategorySelected(string name) {
            // Clicking the open category again closes it: the element list is cleared, its panel
            // two parents up is hidden, and openCategory resets so the next click reopens it.
            if(!string.IsNullOrEmpty(openCategory) && openCategory.Equals(name)) {
                openCategory = null;
                elementList.ClearList(
                o => {
                    o.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                elementList.transform.parent.parent.gameObject.SetActive(false);
                return;
            }
            elementList.transform.parent.parent.gameObject.SetActive(true);
            openCategory = name;
            List<Element> elements = this.elements[name];
            elementList.CreateList(elements.Count,
                (i, o) => {
                    o.GetComponentInChildren<Text>().text = elements[i].id;
                    // The second Image in the item's hierarchy shows the element sprite.
                    o.GetComponentsInChildren<Image>()[1].sprite = SpriteLoader.GetSprite(elements[i].visual);
                    o.GetComponent<Button>().onClick.AddListener(
                        () => {
                            onElementSelected(name, elements[i].id);
                        });
                },
                o => {
                    o.GetComponent<Button>().onClick.RemoveAllListeners();
                });
        }

        private void SelectTool(string tool) {
            editor.SetTool(tool);
            currentTool.text = tool;
        }

        private void onElementSelected(string category, string id) {
            editor.SetCurrentElement(id);

            // The sprite preview comes from the first element in the category with a matching id;
            // picking an element also switches to the Add tool.
            foreach(Element elem in elements[category]) {
                if(elem.id.Equals(id)) {
                    currentElement.sprite = SpriteLoader.GetSprite(elem.visual);
                    break;
                }
            }
            SelectTool("Add");
        }

        private void ResetView() {
            this.categoryList.ClearList(null);
            this.elementList.ClearList(null);
        }
    }
}
