/*
 * Starts a Windows Forms application and supplies its interface text in six languages. Main
 * applies the application-wide display settings, then runs the message loop for one main form
 * until it closes. Translations holds a two-level table, keyed first by an identifier such as a
 * button, column, status or message key and then by a language name, and Get resolves one string
 * from it with fallbacks. The table is a public static field built once on first use and read by
 * every call, so any code that changes it affects every later lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NettoyeurAppData
{
    /// <summary>
    /// Holds only the process entry point, so it is static and never instantiated.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded COM apartment for features such
        /// as the clipboard, drag-and-drop and common dialogs; without this attribute those calls
        /// can fail at run time.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // This runs before Form1 is constructed so that the visual-style, text-rendering and,
            // on .NET builds, DPI settings are already in force when the form and its controls are
            // created.
            ApplicationConfiguration.Initialize();
            // Application.Run shows the form and blocks inside the message loop until that form
            // closes; Main then returns and the process ends, so any code placed after this line
            // runs only at shutdown.
            Application.Run(new Form1());
        }
    }

    /// <summary>
    /// Maps an interface key and a language name to display text. Some values, for example
    /// statusScanFinished, statusDeletingProgress and msgConfirmDelete, are composite format
    /// strings with placeholders such as {0}, {1} and {2}. They are returned as they stand, and the
    /// caller must format them with the matching number of arguments.
    /// </summary>
    public static class Translations
    {
        /// <summary>
        /// Resolves text in three steps. If both the key and the language are present, it returns
        /// that translation. If the key is unknown, it returns the key itself, so a missing entry
        /// shows its identifier instead of throwing. If the key is known but the language is not,
        /// it falls back to the French text. For example, ("btnScan", "Deutsch") gives "Scannen",
        /// ("btnScan", "Nederlands") gives "Analyser", and ("unknownKey", "English") gives
        /// "unknownKey". A null key or language makes the Dictionary lookups throw
        /// ArgumentNullException.
        /// </summary>
        public static string Get(string key, string language)
        {
            // Both levels use the default case-sensitive string comparison, so the language must
            // match the stored name exactly, accents included. "Français" or "Español" match, but
            // "francais" or "espanol" do not and fall through to the French fallback below.
            if (Texts.ContainsKey(key) && Texts[key].ContainsKey(language))
            {
                // The indexer performs a second lookup on the same keys that were just checked.
                // That is only valid while nothing changes Texts between the check and the read,
                // because the field is public and mutable.
                return Texts[key][language];
            }
            
            // Returning the key keeps the interface readable while a string is still absent from
            // the table. It also means an unknown key and a key whose text equals its own name
            // look the same to the caller.
            if (!Texts.ContainsKey(key)) return key;
            // This line relies on every entry having a "Français" value. All entries in the
            // initializer below have one. An entry added later without French, looked up in a
            // language it also lacks, would make this indexer throw KeyNotFoundException.
            return Texts[key]["Français"];
        }

        /// <summary>
        /// Every entry in this initializer provides the same six language names: Français, English,
        /// Español, Deutsch, Italiano and Português. These names are the exact strings that Get
        /// accepts for the language argument. The table is built once when the class is first used.
        /// Because the field is public and not read-only, any code can add, replace or remove
        /// entries, or swap the whole dictionary, and Get reads whatever it holds at call time.
        /// Duplicate keys in this initializer would throw when the type initializes, which makes
        /// the whole class unusable. Some values are identical in every language, such as
        /// colAppData.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> Texts = new Dictionary<string, Dictionary<string, string>>
        {
            { "btnScan", new Dictionary<string, string> {
                { "Français", "Analyser" }, { "English", "Scan" }, { "Español", "Analizar" }, { "Deutsch", "Scannen" }, { "Italiano", "Scansiona" }, { "Português", "Analisar" } } },
            { "btnSelectAll", new Dictionary<string, string> {
                { "Français", "Sélectionner les résidus" }, { "English", "Select residues" }, { "Español", "Seleccionar residuos" }, { "Deutsch", "Reste auswählen" }, { "Italiano", "Seleziona residui" }, { "Português", "Selecionar resíduos" } } },
            { "btnDelete", new Dictionary<string, string> {
                { "Français", "Supprimer sélection" }, { "English", "Delete selection" }, { "Español", "Eliminar selección" }, { "Deutsch", "Auswahl löschen" }, { "Italiano", "Elimina selezione" }, { "Português", "Excluir seleção" } } },
            { "colName", new Dictionary<string, string> {
                { "Français", "Nom" }, { "English", "Name" }, { "Español", "Nombre" }, { "Deutsch", "Name" }, { "Italiano", "Nome" }, { "Português", "Nome" } } },
            { "colAppData", new Dictionary<string, string> {
                { "Français", "AppData" }, { "English", "AppData" }, { "Español", "AppData" }, { "Deutsch", "AppData" }, { "Italiano", "AppData" }, { "Português", "AppData" } } },
            { "colRegistry", new Dictionary<string, string> {
                { "Français", "Base de registre" }, { "English", "Registry" }, { "Español", "Registro" }, { "Deutsch", "Registrierung" }, { "Italiano", "Registro" }, { "Português", "Registro" } } },
            { "colSoftware", new Dictionary<string, string> {
                { "Français", "Logiciel" }, { "English", "Software" }, { "Español", "Software" }, { "Deutsch", "Software" }, { "Italiano", "Software" }, { "Português", "Software" } } },
            { "colAlert", new Dictionary<string, string> {
                { "Français", "Alerte" }, { "English", "Alert" }, { "Español", "Alerta" }, { "Deutsch", "Warnung" }, { "Italiano", "Allerta" }, { "Português", "Alerta" } } },
            { "colSize", new Dictionary<string, string> {
                { "Français", "Taille" }, { "English", "Size" }, { "Español", "Tamaño" }, { "Deutsch", "Größe" }, { "Italiano", "Dimensione" }, { "Português", "Tamanho" } } },
            { "colLastModified", new Dictionary<string, string> {
                { "Français", "Dernière modif." }, { "English", "Last modified" }, { "Español", "Última modif." }, { "Deutsch", "Letzte Änd." }, { "Italiano", "Ultima modifica" }, { "Português", "Última modif." } } },
            { "colDetectedPath", new Dictionary<string, string> {
                { "Français", "Chemin détecté" }, { "English", "Detected path" }, { "Español", "Ruta detectada" }, { "Deutsch", "Erkannter Pfad" }, { "Italiano", "Percorso rilevato" }, { "Português", "Caminho detectado" } } },
            { "lblLanguage", new Dictionary<string, string> {
                { "Français", "Langue :" }, { "English", "Language:" }, { "Español", "Idioma:" }, { "Deutsch", "Sprache:" }, { "Italiano", "Lingua:" }, { "Português", "Idioma:" } } },
            { "lblInfo", new Dictionary<string, string> {
                { "Français", "ℹ️ La première analyse peut prendre quelques minutes..." }, { "English", "ℹ️ First scan may take a few minutes..." }, { "Español", "ℹ️ El primer escaneo puede tardar unos minutos..." }, { "Deutsch", "ℹ️ Der erste Scan kann einige Minuten dauern..." }, { "Italiano", "ℹ️ La prima scansione può richiedere alcuni minuti..." }, { "Português", "ℹ️ A primeira análise pode levar alguns minutos..." } } },
            { "lblHelp", new Dictionary<string, string> {
                { "Français", "🛡️ Ctrl+Clic sur ligne rouge = Protéger" }, { "English", "🛡️ Ctrl+Click on red line = Protect" }, { "Español", "🛡️ Ctrl+Clic en línea roja = Proteger" }, { "Deutsch", "🛡️ Strg+Klick auf rote Zeile = Schützen" }, { "Italiano", "🛡️ Ctrl+Clic su riga rossa = Proteggere" }, { "Português", "🛡️ Ctrl+Clique em linha vermelha = Proteger" } } },
            { "statusPresent", new Dictionary<string, string> {
                { "Français", "Présent" }, { "English", "Present" }, { "Español", "Presente" }, { "Deutsch", "Vorhanden" }, { "Italiano", "Presente" }, { "Português", "Presente" } } },
            { "statusAbsent", new Dictionary<string, string> {
                { "Français", "Absent" }, { "English", "Absent" }, { "Español", "Ausente" }, { "Deutsch", "Abwesend" }, { "Italiano", "Assente" }, { "Português", "Ausente" } } },
            { "statusNotFound", new Dictionary<string, string> {
                { "Français", "Non trouvé" }, { "English", "Not found" }, { "Español", "No encontrado" }, { "Deutsch", "Nicht gefunden" }, { "Italiano", "Non trovato" }, { "Português", "Não encontrado" } } },
            { "windowTitle", new Dictionary<string, string> {
                { "Français", "AppData Cleaner par Alex Martin v2.2.4" }, { "English", "AppData Cleaner by Alex Martin v2.2.4" }, { "Español", "AppData Cleaner por Alex Martin v2.2.4" }, { "Deutsch", "AppData Cleaner von Alex Martin v2.2.4" }, { "Italiano", "AppData Cleaner di Alex Martin v2.2.4" }, { "Português", "AppData Cleaner por Alex Martin v2.2.4" } } },
            { "chkDeepScan", new Dictionary<string, string> {
                { "Français", "Inclure dossiers récents (Scan approfondi)" }, { "English", "Include recent folders (Deep Scan)" }, { "Español", "Incluir carpetas recientes (Escaneo profundo)" }, { "Deutsch", "Letzte Ordner einbeziehen (Tiefenscan)" }, { "Italiano", "Includi cartelle recenti (Scansione profonda)" }, { "Português", "Incluir pastas recentes (Varredura profunda)" } } },
            { "statusReady", new Dictionary<string, string> {
                { "Français", "Prêt..." }, { "English", "Ready..." }, { "Español", "Listo..." }, { "Deutsch", "Bereit..." }, { "Italiano", "Pronto..." }, { "Português", "Pronto..." } } },
            { "statusScanning", new Dictionary<string, string> {
                { "Français", "Analyse en cours..." }, { "English", "Scanning in progress..." }, { "Español", "Escaneo en curso..." }, { "Deutsch", "Scan läuft..." }, { "Italiano", "Scansione in corso..." }, { "Português", "Análise em andamento..." } } },
            { "statusSearchingApps", new Dictionary<string, string> {
                { "Français", "Recherche des applications installées sur tous les disques..." }, { "English", "Searching for installed applications on all drives..." }, { "Español", "Buscando aplicaciones instaladas en todos los discos..." }, { "Deutsch", "Suche nach installierten Anwendungen auf allen Laufwerken..." }, { "Italiano", "Ricerca delle applicazioni installate su tutti i dischi..." }, { "Português", "Procurando aplicativos instalados em todos os discos..." } } },
            { "statusAnalyzingAppData", new Dictionary<string, string> {
                { "Français", "Analyse des dossiers AppData..." }, { "English", "Analyzing AppData folders..." }, { "Español", "Analizando carpetas AppData..." }, { "Deutsch", "Analyse der AppData-Ordner..." }, { "Italiano", "Analisi delle cartelle AppData..." }, { "Português", "Analisando pastas AppData..." } } },
            { "statusScanFinished", new Dictionary<string, string> {
                { "Français", "Analyse terminée (mode sécurisé actif). {0} entrées trouvées." }, { "English", "Scan finished (secure mode active). {0} entries found." }, { "Español", "Escaneo terminado (modo seguro activo). {0} entradas encontradas." }, { "Deutsch", "Scan abgeschlossen (Sicherheitsmodus aktiv). {0} Einträge gefunden." }, { "Italiano", "Scansione terminata (modalità provvisoria attiva). {0} voci trovate." }, { "Português", "Análise concluída (modo seguro ativo). {0} entradas encontradas." } } },
            { "statusDeleting", new Dictionary<string, string> {
                { "Français", "Suppression en cours..." }, { "English", "Deletion in progress..." }, { "Español", "Eliminación en curso..." }, { "Deutsch", "Löschen läuft..." }, { "Italiano", "Eliminazione in corso..." }, { "Português", "Exclusão em andamento..." } } },
            { "statusDeletingProgress", new Dictionary<string, string> {
                { "Français", "Suppression en cours... {0}/{1}" }, { "English", "Deletion in progress... {0}/{1}" }, { "Español", "Eliminación en curso... {0}/{1}" }, { "Deutsch", "Löschen läuft... {0}/{1}" }, { "Italiano", "Eliminazione in corso... {0}/{1}" }, { "Português", "Exclusão em andamento... {0}/{1}" } } },
            { "statusDeleted", new Dictionary<string, string> {
                { "Français", "{0} dossier(s) AppData supprimé(s)." }, { "English", "{0} AppData folder(s) deleted." }, { "Español", "{0} carpeta(s) AppData eliminada(s)." }, { "Deutsch", "{0} AppData-Ordner gelöscht." }, { "Italiano", "{0} cartella/e AppData eliminata/e." }, { "Português", "{0} pasta(s) AppData excluída(s)." } } },
            { "statusFailed", new Dictionary<string, string> {
                { "Français", "{0} échec(s)." }, { "English", "{0} failure(s)." }, { "Español", "{0} fallo(s)." }, { "Deutsch", "{0} Fehler." }, { "Italiano", "{0} fallimento/i." }, { "Português", "{0} falha(s)." } } },
            { "statusResiduesSelected", new Dictionary<string, string> {
                { "Français", "{0} résidu(s) sélectionné(s)." }, { "English", "{0} residue(s) selected." }, { "Español", "{0} residuo(s) seleccionado(s)." }, { "Deutsch", "{0} Rückstände ausgewählt." }, { "Italiano", "{0} residuo/i selezionato/i." }, { "Português", "{0} resíduo(s) selecionado(s)." } } },
            { "statusProtected", new Dictionary<string, string> {
                { "Français", "✅ Protégé : {0} (ne sera jamais supprimé)" }, { "English", "✅ Protected: {0} (will never be deleted)" }, { "Español", "✅ Protegido: {0} (nunca se eliminará)" }, { "Deutsch", "✅ Geschützt: {0} (wird nie gelöscht)" }, { "Italiano", "✅ Protetto: {0} (non sarà mai eliminato)" }, { "Português", "✅ Protegido: {0} (nunca será excluído)" } } },
            { "statusProtectionRemoved", new Dictionary<string, string> {
                { "Français", "Protection retirée : {0}" }, { "English", "Protection removed: {0}" }, { "Español", "Protección eliminada: {0}" }, { "Deutsch", "Schutz entfernt: {0}" }, { "Italiano", "Protezione rimossa: {0}" }, { "Português", "Proteção removida: {0}" } } },

            { "msgNoSelection", new Dictionary<string, string> {
                { "Français", "Veuillez sélectionner au moins un dossier à supprimer.\n\nUtilisez le bouton 'Sélectionner tout' pour sélectionner automatiquement les résidus." }, { "English", "Please select at least one folder to delete.\n\nUse the 'Select all' button to automatically select residues." }, { "Español", "Seleccione al menos una carpeta para eliminar.\n\nUtilice el botón 'Seleccionar todo' para seleccionar automáticamente los residuos." }, { "Deutsch", "Bitte wählen Sie mindestens einen zu löschenden Ordner aus.\n\nVerwenden Sie die Schaltfläche 'Alles auswählen', um Rückstände automatisch auszuwählen." }, { "Italiano", "Seleziona almeno una cartella da eliminare.\n\nUsa il pulsante 'Seleziona tutto' per selezionare automaticamente i residui." }, { "Português", "Selecione pelo menos uma pasta para excluir.\n\nUse o botão 'Selecionar tudo' para selecionar automaticamente os resíduos." } } },
            { "msgNoSelectionTitle", new Dictionary<string, string> {
                { "Français", "Aucune sélection" }, { "English", "No selection" }, { "Español", "Sin selección" }, { "Deutsch", "Keine Auswahl" }, { "Italiano", "Nessuna selezione" }, { "Português", "Nenhuma seleção" } } },
            { "msgProtectionActive", new Dictionary<string, string> {
                { "Français", "{0} dossier(s) sélectionné(s) sont protégés (verts) ou ne sont pas des résidus complets.\n\nIls ne seront PAS supprimés par sécurité." }, { "English", "{0} selected folder(s) are protected (green) or are not complete residues.\n\nThey will NOT be deleted for safety." }, { "Español", "{0} carpeta(s) seleccionada(s) están protegidas (verde) o no son residuos completos.\n\nNO se eliminarán por seguridad." }, { "Deutsch", "{0} ausgewählte Ordner sind geschützt (grün) oder keine vollständigen Rückstände.\n\nSie werden aus Sicherheitsgründen NICHT gelöscht." }, { "Italiano", "{0} cartella/e selezionata/e è/sono protetta/e (verde) o non è/sono residui completi.\n\nNON sarà/saranno eliminata/e per sicurezza." }, { "Português", "{0} pasta(s) selecionada(s) está(ão) protegida(s) (verde) ou não é(são) resíduo(s) completo(s).\n\nNÃO será(ão) excluída(s) por segurança." } } },
            { "msgProtectionActiveTitle", new Dictionary<string, string> {
                { "Français", "Protection active" }, { "English", "Protection active" }, { "Español", "Protección activa" }, { "Deutsch", "Schutz aktiv" }, { "Italiano", "Protezione attiva" }, { "Português", "Proteção ativa" } } },
            { "msgNoDeletableResidues", new Dictionary<string, string> {
                { "Français", "Aucun élément supprimable sélectionné.\n\nSeuls les résidus non protégés peuvent être supprimés." }, { "English", "No deletable items selected.\n\nOnly unprotected residues can be deleted." }, { "Español", "No se han seleccionado elementos eliminables.\n\nSolo se pueden eliminar los residuos no protegidos." }, { "Deutsch", "Keine löschbaren Elemente ausgewählt.\n\nNur ungeschützte Rückstände können gelöscht werden." }, { "Italiano", "Nessun elemento eliminabile selezionato.\n\nSolo i residui non protetti possono essere eliminati." }, { "Português", "Nenhum item excluível selecionado.\n\nApenas resíduos desprotegidos podem ser excluídos." } } },
            { "msgNoDeletableResiduesTitle", new Dictionary<string, string> {
                { "Français", "Aucun résidu supprimable" }, { "English", "No deletable residues" }, { "Español", "Sin residuos eliminables" }, { "Deutsch", "Keine löschbaren Rückstände" }, { "Italiano", "Nessun residuo eliminabile" }, { "Português", "Nenhum resíduo excluível" } } },
            { "msgConfirmDelete", new Dictionary<string, string> {
                { "Français", "Voulez-vous vraiment supprimer les dossiers AppData de {0} élément(s) ?\n\nCette action est IRRÉVERSIBLE !\n\nÉléments à supprimer :\n{1}{2}" }, { "English", "Do you really want to delete the AppData folders of {0} item(s)?\n\nThis action is IRREVERSIBLE!\n\nItems to delete:\n{1}{2}" }, { "Español", "¿Realmente desea eliminar las carpetas AppData de {0} elemento(s)?\n\n¡Esta acción es IRREVERSIBLE!\n\nElementos para eliminar:\n{1}{2}" }, { "Deutsch", "Möchten Sie die AppData-Ordner von {0} Element(en) wirklich löschen?\n\nDiese Aktion ist UNWIDERRUFLICH!\n\nZu löschende Elemente:\n{1}{2}" }, { "Italiano", "Vuoi davvero eliminare le cartelle AppData di {0} elemento/i?\n\nQuesta azione è IRREVERSIBILE!\n\nElementi da eliminare:\n{1}{2}" }, { "Português", "Deseja realmente excluir as pastas AppData de {0} item(ns)?\n\nEsta ação é IRREVERSÍVEL!\n\nItens para excluir:\n{1}{2}" } } },
            { "msgConfirmDeleteTitle", new Dictionary<string, string> {
                { "Français", "Confirmation de suppression" }, { "English", "Delete Confirmation" }, { "Español", "Confirmación de eliminación" }, { "Deutsch", "Löschbestätigung" }, { "Italiano", "Conferma eliminazione" }, { "Português", "Confirmação de exclusão" } } },
            { "msgDeleteFinished", new Dictionary<string, string> {
                { "Français", "{0}\n\nUne nouvelle analyse va être lancée pour vérifier les résultats." }, { "English", "{0}\n\nA new scan will be launched to verify the results." }, { "Español", "{0}\n\nSe lanzará un nuevo escaneo para verificar los resultados." }, { "Deutsch", "{0}\n\nEin neuer Scan wird gestartet, um die Ergebnisse zu überprüfen." }, { "Italiano", "{0}\n\nSarà avviata una nuova scansione per verificare i risultati." }, { "Português", "{0}\n\nUma nova análise será iniciada para verificar os resultados." } } },
            { "msgDeleteFinishedTitle", new Dictionary<string, string> {
                { "Français", "Suppression terminée" }, { "English", "Deletion finished" }, { "Español", "Eliminación terminada" }, { "Deutsch", "Löschen abgeschlossen" }, { "Italiano", "Eliminazione terminata" }, { "Português", "Exclusão concluída" } } },
            { "msgPathNotFound", new Dictionary<string, string> {
                { "Français", "Le dossier n'existe plus :\n{0}" }, { "English", "The folder no longer exists:\n{0}" }, { "Español", "La carpeta ya no existe:\n{0}" }, { "Deutsch", "Der Ordner existiert nicht mehr:\n{0}" }, { "Italiano", "La cartella non esiste più:\n{0}" }, { "Português", "A pasta não existe mais:\n{0}" } } },
            { "msgPathNotFoundTitle", new Dictionary<string, string> {
                { "Français", "Dossier introuvable" }, { "English", "Folder not found" }, { "Español", "Carpeta no encontrada" }, { "Deutsch", "Ordner nicht gefunden" }, { "Italiano", "Cartella non trovata" }, { "Português", "Pasta não encontrada" } } },
            { "msgNoPathDetected", new Dictionary<string, string> {
                { "Français", "Aucun chemin détecté pour cette application." }, { "English", "No path detected for this application." }, { "Español", "No se ha detectado ninguna ruta para esta aplicación." }, { "Deutsch", "Kein Pfad für diese Anwendung erkannt." }, { "Italiano", "Nessun percorso rilevato per questa applicazione." }, { "Português", "Nenhum caminho detectado para este aplicativo." } } },
            { "msgNoPathDetectedTitle", new Dictionary<string, string> {
                { "Français", "Pas de chemin" }, { "English", "No path" }, { "Español", "Sin ruta" }, { "Deutsch", "Kein Pfad" }, { "Italiano", "Nessun percorso" }, { "Português", "Sem caminho" } } },
            { "msgError", new Dictionary<string, string> {
                { "Français", "Erreur" }, { "English", "Error" }, { "Español", "Error" }, { "Deutsch", "Fehler" }, { "Italiano", "Errore" }, { "Português", "Erro" } } },
            { "msgOpenFolderError", new Dictionary<string, string> {
                { "Français", "Erreur lors de l'ouverture du dossier :\n{0}" }, { "English", "Error while opening the folder:\n{0}" }, { "Español", "Error al abrir la carpeta:\n{0}" }, { "Deutsch", "Fehler beim Öffnen des Ordners:\n{0}" }, { "Italiano", "Errore durante l'apertura della cartella:\n{0}" }, { "Português", "Erro ao abrir a pasta:\n{0}" } } }
        };
    }
}
