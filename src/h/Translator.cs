/*
 * Translates Windows Forms screens using a per-language INI file under the application path. The
 * static constructor reads the language code once, builds the file path and turns translation on
 * only if that file exists. TranslateControl then walks a control tree and passes menu strips,
 * context menus and nested drop-downs to their own walkers. Each walker replaces Text with the
 * value keyed by the element's AccessibleDescription. TranslateText, GetRegionSuffix and
 * GetLocaleTag read the language code again on each call, and they do not depend on
 * translationAvailable.
 */
using DALTEDOR;

namespace h {
    /// <summary>
    /// Static state is built once, on first use of the type. Writing LanguageCode afterwards does
    /// not move translationPath or translationAvailable, while TranslateText, GetRegionSuffix and
    /// GetLocaleTag call AppActions.GetLanguageCode again each time.
    /// </summary>
    internal class Translator {
        /// <summary>
        /// Set only in the static constructor, where true means the file at translationPath existed
        /// then; TranslateControl and GetText both check it.
        /// </summary>
        private static bool translationAvailable;

        /// <summary>
        /// Null when the language code is shorter than two characters; otherwise it holds the built
        /// path even if no file exists there.
        /// </summary>
        private static string translationPath;

        /// <summary>
        /// One value read from the language file during static construction, or null when there was
        /// no file.
        /// </summary>
        private static string translations;

        /// <summary>
        /// Public and writable; GetLanguageCode returns this field rather than asking AppActions
        /// again.
        /// </summary>
        public static string LanguageCode;

        public static string GetTranslationPath() {
            return translationPath;
        }

        /// <summary>
        /// Redirects the lookups made by the control and menu walkers, but leaves
        /// translationAvailable as it is; TranslateText builds its own path and ignores this.
        /// </summary>
        public static void SetTranslationPath(string path) {
            translationPath = path;
        }

        public static string GetTranslations() {
            return translations;
        }

        public static string GetLanguageCode() {
            return LanguageCode;
        }

        static Translator() {
            translationAvailable = false;
            translationPath = null;
            translations = null;
            LanguageCode = AppHelpers.AppActions.GetLanguageCode();
            // A code of zero or one character leaves translationPath null and translation off.
            if (LanguageCode.Length > 1) {
                translationPath = AppHelpers.AppActions.GetAppPath() + ProcessMemory.ProcessPatcher.DecryptString(37800) + LanguageCode + ProcessMemory.ProcessPatcher.DecryptString(37806);
                if (AppHelpers.AppActions.IsFile(translationPath)) {
                    translationAvailable = true;
                    translations = AppHelpers.AppActions.ReadIniValue(ProcessMemory.ProcessPatcher.DecryptString(37818), ProcessMemory.ProcessPatcher.DecryptString(37838), translationPath);
                }
            }
        }

        /// <summary>
        /// Does nothing unless the language file was found at type initialisation.
        /// </summary>
        public static void TranslateControl(System.Windows.Forms.Control control) {
            if (!translationAvailable) {
                return;
            }
            TranslateControlTree(control);
        }

        private static void TranslateControlTree(System.Windows.Forms.Control control) {
            if (control.AccessibleDescription != null && control.AccessibleDescription.Length > 0) {
                string translated = AppHelpers.AppActions.ReadIniValue(ProcessMemory.ProcessPatcher.DecryptString(37850), control.AccessibleDescription, translationPath);
                if (translated.Length > 0) {
                    // For a Label whose Tag begins with a three-character marker, whatever follows
                    // the marker is kept: a Tag of the marker plus " (3)" yields the translation
                    // followed by " (3)".
                    if (control is System.Windows.Forms.Label && control.Tag != null && control.Tag.ToString().Length >= 3 && control.Tag.ToString().Substring(0, 3).Equals(ProcessMemory.ProcessPatcher.DecryptString(37870))) {
                        control.Text = translated + control.Tag.ToString().Remove(0, 3);
                    } else {
                        control.Text = translated;
                    }
                }
            }
            // A control with no children ends the recursion here.
            if (control.Controls.Count <= 0) {
                return;
            }
            foreach (System.Windows.Forms.Control item in control.Controls) {
                // These control types are skipped along with their whole subtrees and their
                // context menus.
                if (item is DownloadSearch || item is ConvertVideo) {
                    continue;
                }
                if (!(item is System.Windows.Forms.MenuStrip)) {
                    // List entries are translated by TranslateText, using the entry text itself as
                    // the key, and the list's child controls are not visited. An empty lookup
                    // leaves an entry unchanged.
                    if (item is i.ItemListControl) {
                        i.ItemListControl itemList = item as i.ItemListControl;
                        for (int j = 0; j < itemList.Items.Count; j++) {
                            string text = null;
                            text = itemList.GetItemTextAt(j);
                            text = TranslateText(text);
                            if (text.Length > 0) {
                                itemList.Items[j] = text;
                            }
                        }
                    } else {
                        TranslateControlTree(item);
                    }
                } else {
                    TranslateMenuStrip(item as System.Windows.Forms.MenuStrip);
                }
                // Only child controls' context menus are reached here, so the root control's own
                // context menu needs a separate TranslateContextMenu call.
                if (item.ContextMenuStrip != null) {
                    TranslateContextMenu(item.ContextMenuStrip);
                }
            }
        }

        public static void TranslateContextMenu(System.Windows.Forms.ContextMenuStrip menu) {
            if (menu.Items.Count <= 0) {
                return;
            }
            foreach (System.Windows.Forms.ToolStripItem item in menu.Items) {
                // The exact type check skips plain separators only, while TranslateDropDownItems
                // uses "is" and also skips subclasses.
                if (item.GetType() == typeof(System.Windows.Forms.ToolStripSeparator)) {
                    continue;
                }
                // An empty AccessibleDescription is still passed as a key here, unlike controls,
                // which need a non-empty one.
                if (item.AccessibleDescription != null) {
                    string text = AppHelpers.AppActions.ReadIniValue(ProcessMemory.ProcessPatcher.DecryptString(37880), item.AccessibleDescription, translationPath);
                    if (text.Length > 0) {
                        item.Text = text;
                    }
                }
                System.Windows.Forms.ToolStripMenuItem toolStripMenuItem = item as System.Windows.Forms.ToolStripMenuItem;
                if (toolStripMenuItem != null && toolStripMenuItem.DropDownItems.Count > 0) {
                    TranslateDropDownItems(toolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as TranslateContextMenu but reads its section name from a
        /// different string id.
        /// </summary>
        private static void TranslateMenuStrip(System.Windows.Forms.MenuStrip menuStrip) {
            if (menuStrip.Items.Count <= 0) {
                return;
            }
            foreach (System.Windows.Forms.ToolStripItem item in menuStrip.Items) {
                if (item.GetType() == typeof(System.Windows.Forms.ToolStripSeparator)) {
                    continue;
                }
                if (item.AccessibleDescription != null) {
                    string text = AppHelpers.AppActions.ReadIniValue(ProcessMemory.ProcessPatcher.DecryptString(37900), item.AccessibleDescription, translationPath);
                    if (text.Length > 0) {
                        item.Text = text;
                    }
                }
                System.Windows.Forms.ToolStripMenuItem toolStripMenuItem = item as System.Windows.Forms.ToolStripMenuItem;
                if (toolStripMenuItem != null && toolStripMenuItem.DropDownItems.Count > 0) {
                    TranslateDropDownItems(toolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// Recurses for every level of nested submenus, so items at any depth get translated.
        /// </summary>
        private static void TranslateDropDownItems(System.Windows.Forms.ToolStripMenuItem menuItem) {
            foreach (System.Windows.Forms.ToolStripItem item in menuItem.DropDownItems) {
                if (item is System.Windows.Forms.ToolStripSeparator) {
                    continue;
                }
                if (item.AccessibleDescription != null) {
                    string text = AppHelpers.AppActions.ReadIniValue(ProcessMemory.ProcessPatcher.DecryptString(37920), item.AccessibleDescription, translationPath);
                    if (text.Length > 0) {
                        item.Text = text;
                    }
                }
                System.Windows.Forms.ToolStripMenuItem subMenuItem = item as System.Windows.Forms.ToolStripMenuItem;
                if (subMenuItem != null && subMenuItem.DropDownItems.Count > 0) {
                    TranslateDropDownItems(subMenuItem);
                }
            }
        }

        /// <summary>
        /// Builds the path again and checks the file on every call. If the code is too short or no
        /// file exists, the input comes back unchanged; otherwise the INI lookup result is returned
        /// even if it is empty.
        /// </summary>
        public static string TranslateText(string text) {
            string result = text;
            string code = AppHelpers.AppActions.GetLanguageCode();
            if (code.Length > 1) {
                string path = AppHelpers.AppActions.GetAppPath() + ProcessMemory.ProcessPatcher.DecryptString(37940) + code + ProcessMemory.ProcessPatcher.DecryptString(37946);
                if (AppHelpers.AppActions.IsFile(path)) {
                    result = AppHelpers.AppActions.ReadIniValue(ProcessMemory.ProcessPatcher.DecryptString(37958), text, path);
                }
            }
            return result;
        }

        /// <summary>
        /// The translation of a key, or "" when no language file is in use, so callers keep their
        /// design-time texts.
        /// </summary>
        public static string GetText(string key) {
            return translationAvailable ? TranslateText(key) : "";
        }

        public static string GetRegionSuffix() {
            string result = null;
            // Registration types None and Lite get one fixed string, whatever the language.
            if (AppHelpers.AppActions.GetRegVerType() == RegVerType.None || AppHelpers.AppActions.GetRegVerType() == RegVerType.Lite) {
                return ProcessMemory.ProcessPatcher.DecryptString(37978);
            }
            result = ProcessMemory.ProcessPatcher.DecryptString(38072);
            // The code is lower-cased before comparison, so a mixed-case code matches the same
            // branch as its lower-case form.
            string code = AppHelpers.AppActions.GetLanguageCode().ToLower();
            // One code is excluded up front and keeps the default, and only two other codes
            // replace it; every other code also falls through to the default.
            if (code != null && code != ProcessMemory.ProcessPatcher.DecryptString(38198)) {
                if (code == ProcessMemory.ProcessPatcher.DecryptString(38206)) {
                    result = ProcessMemory.ProcessPatcher.DecryptString(38222);
                } else if (code == ProcessMemory.ProcessPatcher.DecryptString(38214)) {
                    result = ProcessMemory.ProcessPatcher.DecryptString(38348);
                }
            }
            return result;
        }

        public static string GetLocaleTag() {
            // Follows the same selection as GetRegionSuffix without the registration check: a
            // default value, replaced for two lower-cased codes.
            string result = ProcessMemory.ProcessPatcher.DecryptString(38480);
            string code = AppHelpers.AppActions.GetLanguageCode().ToLower();
            if (code != null && code != ProcessMemory.ProcessPatcher.DecryptString(38558)) {
                if (code == ProcessMemory.ProcessPatcher.DecryptString(38566)) {
                    result = ProcessMemory.ProcessPatcher.DecryptString(38582);
                } else if (code == ProcessMemory.ProcessPatcher.DecryptString(38574)) {
                    result = ProcessMemory.ProcessPatcher.DecryptString(38660);
                }
            }
            return result;
        }
    }
}
