/*
 * Downloads a wiki page of treasure maps, parses its rank tables into a shared list of map
 * entries, and shows them in a form with two grids above a detail area. Form load starts a worker
 * thread that saves the page to a new file and parses it with GetData. The new file becomes the
 * fallback copy only if parsing reaches the rank A table; otherwise the previous copy is parsed
 * instead. The worker then calls LoadStart, which moves to the UI thread, fills the full grid
 * sorted by number and attaches the selection handlers. Rows in both grids keep an index into the
 * list in their Tag, and selecting a row copies that entry into the detail labels. The search grid
 * takes map numbers typed by the user, and its numbers can be saved to and reloaded from a text
 * file, one per line.
 */
namespace ハイ_地_図 {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Threading;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.IO;
    using System.Net;
    
    /// <summary>
    /// Holds the parsed list in memory for the whole session; the list is filled once on the worker
    /// thread and then read only from UI handlers.
    /// </summary>
    public class FormMap : Form {
        #region 本体

        /// <summary>
        /// One treasure map row parsed from the wiki table; coord fields hold int.MaxValue when the
        /// page gave no value for that axis.
        /// </summary>
        public class MAP {
            /// <summary>
            /// Parsed from the first table cell, which must contain three digits in a row to be
            /// read as an entry.
            /// </summary>
            public int num = 0;
            /// <summary>
            /// Built as the rank letter, a dash and the Skill level of the table section, e.g.
            /// "C-2", or "C-?" when the Skill header had no readable number.
            /// </summary>
            public string rank = "";
            public string area = "";
            public COORDINATE coord = new COORDINATE();
            /// <summary>
            /// Kept as raw cell text, so any markup inside the cell stays in the string.
            /// </summary>
            public string enemy = "";
            /// <summary>
            /// Tags inside the cell are replaced with spaces when parsed.
            /// </summary>
            public string memo = "";
        }
        /// <summary>
        /// Relative names, so both files live in the process's current working directory; this name
        /// is used only until a download parses fully.
        /// </summary>
        private const string FILENAMENEW = "TreasureMap_Wiki_New.htm";
        /// <summary>
        /// Last copy that parsed through rank A, and the only source of data when a download fails.
        /// </summary>
        private const string FILENAMEOLD = "TreasureMap_Wiki.htm";
        /// <summary>
        /// Selects which message Error shows.
        /// </summary>
        private enum ErrorKind {
            ダウンロードエラー,
            ファイル読み込みエラー
        }
        /// <summary>
        /// Parser state for GetData: 無読み込み while scanning for a heading, otherwise the rank whose
        /// table is expected on the next line.
        /// </summary>
        private enum ReadRank {
            無読み込み,
            ランクF,
            ランクE,
            ランクD,
            ランクC,
            ランクB,
            ランクA
        }
        /// <summary>
        /// Signature used to re-enter LoadStart on the UI thread through Invoke.
        /// </summary>
        private delegate void LoadStartDelegate();
        /// <summary>
        /// Shared between the worker and UI threads; grid row Tags are indexes into this list, so
        /// it must not be reordered or shrunk once the grids are filled.
        /// </summary>
        List<MAP> map = new List<MAP>();
        /// <summary>
        /// Set by the worker before and during the download and read right after it; no other
        /// method reads it.
        /// </summary>
        bool downLoadSuccess;
        Thread downLoadThread;
        public FormMap() {
            this.InitializeComponent();
        }
        /// <summary>
        /// The main panel stays hidden, leaving only the loading label, until LoadStart has filled
        /// the grids.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            this.panelMain.Visible = false;
            this.DownLoad();
        }
        #region メインの処理とか
        /// <summary>
        /// Returns at once; the form stays responsive while the worker downloads and parses.
        /// </summary>
        private void DownLoad() {
            this.downLoadThread = new Thread(new ThreadStart(this.DownLoadThread));
            this.downLoadThread.Start();
        }
        /// <summary>
        /// Runs on a worker thread, so it must not touch controls directly; LoadStart marshals back
        /// to the UI thread.
        /// </summary>
        private void DownLoadThread() {
            // Fixed page address; the page is saved under FILENAMENEW before anything is parsed.
            string url = "http://moewiki.usamimi.info/index.php?%A5%B9%A5%AD%A5%EB%2F%B4%F0%CB%DC%2F%B2%F2%C6%C9%2F%B8%C5%A4%D3%A4%BF%C3%CF%BF%DE%2F%A5%E9%A5%F3%A5%AF%CA%CC";
            // Reset on each run so a previous failure does not skip parsing of a fresh download.
            this.downLoadSuccess = true;
            // Any download failure is reported, and the download is not retried; parsing falls
            // back to the old copy.
            using(WebClient myWc = new WebClient()) {
                try {
                    myWc.DownloadFile(url, FormMap.FILENAMENEW);
                } catch {
                    this.Error(ErrorKind.ダウンロードエラー);
                    this.downLoadSuccess = false;
                }
            }
            if(this.downLoadSuccess) {
                // The new file replaces the fallback copy only when it parses through rank A, so a
                // partial or changed page never overwrites the last good copy.
                if(this.GetData(FormMap.FILENAMENEW)) {
                    // File.Move throws if the target exists, hence the delete first; deleting a
                    // missing file does not throw.
                    File.Delete(FormMap.FILENAMEOLD);
                    File.Move(FormMap.FILENAMENEW, FormMap.FILENAMEOLD);
                } else {
                    // Entries parsed from the failed new file are dropped, so only the old copy's
                    // entries are listed.
                    this.map.Clear();
                    this.GetData(FormMap.FILENAMEOLD);
                    File.Delete(FormMap.FILENAMENEW);
                }
            } else {
                // If no old copy exists either, GetData shows a read error and the list stays
                // empty.
                this.GetData(FormMap.FILENAMEOLD);
            }
            // Runs on every path, so the form always leaves the loading state, even with an empty
            // list.
            this.LoadStart();
        }
        /// <summary>
        /// Reports the fallback file's time, which after a good download is the freshly moved file.
        /// </summary>
        private string GetTimeStamp() {
            // Called after the file swap, so it reports the time of whichever file was last kept.
            return File.GetLastWriteTime(FILENAMEOLD).ToString();
        }
        private void LoadStart() {
            // Re-enters itself through Invoke so all grid work runs on the UI thread.
            if(this.InvokeRequired) {
                this.Invoke(new FormMap.LoadStartDelegate(this.LoadStart));
                return;
            }
            // The tooltip is attached to the tab control, so it appears over either grid.
            this.toolTipWikiDate.SetToolTip(this.tabControl1, "データ取得時間　" + this.GetTimeStamp());
            this.LoadAll();
            // Handlers are attached only after the grids are filled, so the rows added and sorted
            // in LoadAll do not fire selection events.
            this.dataGridViewAll.SelectionChanged += new EventHandler(this.dataGridViewAll_SelectionChanged);
            this.LoadSearch();
            this.dataGridViewSearch.SelectionChanged += new EventHandler(this.dataGridViewSearch_SelectionChanged);
            this.labelLoadNow.Visible = false;
            this.panelMain.Visible = true;
        }
        /// <summary>
        /// Rebuilds the full grid from the list; the Tag index stays valid only as long as the list
        /// is not changed afterwards.
        /// </summary>
        private void LoadAll() {
            this.dataGridViewAll.SuspendLayout();
            this.dataGridViewAll.Rows.Clear();
            this.dataGridViewAll.RowsDefaultCellStyle.BackColor = Color.White;
            this.dataGridViewAll.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
            for(int i = 0; i < this.map.Count; i++) {
                this.dataGridViewAll.Rows.Add(this.map[i].num, this.map[i].rank, this.map[i].area);
                // Tag keeps the index into map so the row still finds its entry after the grid is
                // sorted.
                this.dataGridViewAll.Rows[this.dataGridViewAll.RowCount - 1].Tag = i;
            }
            // The number column holds int values, so the sort is numeric, e.g. 95 comes before
            // 101.
            this.dataGridViewAll.Sort(this.ColumnNum, ListSortDirection.Ascending);
            this.dataGridViewAll.ResumeLayout();
        }
        /// <summary>
        /// Only clears the grid and sets its colors; rows in it come from the user's typing or from
        /// the LOAD button.
        /// </summary>
        private void LoadSearch() {
            this.dataGridViewSearch.SuspendLayout();
            this.dataGridViewSearch.Rows.Clear();
            this.dataGridViewSearch.RowsDefaultCellStyle.BackColor = Color.White;
            this.dataGridViewSearch.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
            this.dataGridViewSearch.ResumeLayout();
        }
        /// <summary>
        /// Linear search returning the first match, or -1 when no map has that number.
        /// </summary>
        private int GetMapIndex(int num) {
            for(int i = 0; i < this.map.Count; i++) {
                if(this.map[i].num == num) {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Copies the selected entry into the detail labels, showing "?" for empty text fields and
        /// for missing coordinates.
        /// </summary>
        private void dataGridViewAll_SelectionChanged(object sender, EventArgs e) {
            // MultiSelect is off and FullRowSelect is on, so one row is expected; the selection is
            // empty while the old row is being deselected.
            if(this.dataGridViewAll.SelectedRows.Count == 0) {
                return;
            }
            // Every row in this grid gets a Tag in LoadAll, so the cast always sees an int.
            int index = (int)(this.dataGridViewAll.SelectedRows[0].Tag);
            this.labelnum.Text = this.map[index].num.ToString();
            this.labelrank.Text = this.map[index].rank;
            if(this.labelrank.Text == "") {
                this.labelrank.Text = "?";
            }
            this.labelarea.Text = this.map[index].area;
            if(this.labelarea.Text == "") {
                this.labelarea.Text = "?";
            }
            // int.MaxValue marks an axis the page did not give, shown as "?".
            if(this.map[index].coord.x == int.MaxValue) {
                this.labelx.Text = "?";
            } else {
                this.labelx.Text = this.map[index].coord.x.ToString();
            }
            if(this.map[index].coord.y == int.MaxValue) {
                // Parentheses match the label's initial "(Y座標)" layout, so Y reads differently
                // from X and Z.
                this.labely.Text = "(?)";
            } else {
                this.labely.Text = "(" + this.map[index].coord.y.ToString() + ")";
            }
            if(this.map[index].coord.z == int.MaxValue) {
                this.labelz.Text = "?";
            } else {
                this.labelz.Text = this.map[index].coord.z.ToString();
            }
            this.labelguard.Text = this.map[index].enemy;
            if(this.labelguard.Text == "") {
                this.labelguard.Text = "?";
            }
            // Memo is shown as is, blank when empty, unlike the other fields.
            this.labelmemo.Text = this.map[index].memo;
        }
        /// <summary>
        /// Same display logic as the full grid, but reached through the search grid's own Tag
        /// values.
        /// </summary>
        private void dataGridViewSearch_SelectionChanged(object sender, EventArgs e) {
            // The editable grid has a new-row line and rows with unknown numbers, which carry no
            // Tag.
            if(this.dataGridViewSearch.SelectedRows.Count == 0 ||
                this.dataGridViewSearch.SelectedRows[0].Tag == null) {
                return;
            }
            int index = (int)(this.dataGridViewSearch.SelectedRows[0].Tag);
            this.labelnum.Text = this.map[index].num.ToString();
            this.labelrank.Text = this.map[index].rank;
            if(this.labelrank.Text == "") {
                this.labelrank.Text = "?";
            }
            this.labelarea.Text = this.map[index].area;
            if(this.labelarea.Text == "") {
                this.labelarea.Text = "?";
            }
            if(this.map[index].coord.x == int.MaxValue) {
                this.labelx.Text = "?";
            } else {
                this.labelx.Text = this.map[index].coord.x.ToString();
            }
            if(this.map[index].coord.y == int.MaxValue) {
                this.labely.Text = "(?)";
            } else {
                this.labely.Text = "(" + this.map[index].coord.y.ToString() + ")";
            }
            if(this.map[index].coord.z == int.MaxValue) {
                this.labelz.Text = "?";
            } else {
                this.labelz.Text = this.map[index].coord.z.ToString();
            }
            this.labelguard.Text = this.map[index].enemy;
            if(this.labelguard.Text == "") {
                this.labelguard.Text = "?";
            }
            this.labelmemo.Text = this.map[index].memo;
        }
        /// <summary>
        /// Runs after each edit of a search-grid cell and keeps the row's rank, area and Tag in
        /// step with the typed number.
        /// </summary>
        private void dataGridViewSearch_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            DataGridViewRow row = this.dataGridViewSearch.Rows[e.RowIndex];
            // A number typed into the new-row line arrives while that row is still the new row,
            // whose value reads null; the lookup runs again once the edit has ended.
            if(row.IsNewRow) {
                this.BeginInvoke(new DataGridViewCellEventHandler(this.dataGridViewSearch_CellValueChanged), sender, e);
                return;
            }
            // Clearing the number cell removes the whole row.
            if(row.Cells[0].Value == null) {
                this.dataGridViewSearch.Rows.Remove(row);
                return;
            }
            // The old map's index goes, so a row whose number has no map shows no details.
            row.Tag = null;
            // Parsing goes through ToString because the cell value comes from the editor as an
            // object.
            int num;
            if(int.TryParse(row.Cells[0].Value.ToString(), out num)) {
                int index = this.GetMapIndex(num);
                if(index != -1) {
                    row.Tag = index;
                    row.Cells[1].Value = this.map[index].rank;
                    row.Cells[2].Value = this.map[index].area;
                }
            } else {
                // A non-numeric entry clears rank and area; a numeric one with no matching map
                // leaves them as they were.
                row.Cells[2].Value = row.Cells[1].Value = "";
            }
        }
        #region クリック時に起こること
        /// <summary>
        /// Writes only the number column, one value per line, overwriting any earlier save.
        /// </summary>
        private void buttonsave_Click(object sender, EventArgs e) {
            // Relative path, so the list is saved in the current working directory; the grid's
            // new-row line writes an empty line.
            using(StreamWriter sw = new StreamWriter("save.txt")) {
                foreach(DataGridViewRow row in this.dataGridViewSearch.Rows) {
                    // A null value writes an empty line, which the load handler skips.
                    sw.WriteLine(row.Cells[0].Value);
                }
            }
        }
        /// <summary>
        /// Replaces the whole search list with the saved numbers; with no save file the current
        /// list is kept.
        /// </summary>
        private void buttonload_Click(object sender, EventArgs e) {
            string fname = "save.txt";
            if(!File.Exists(fname)) {
                return;
            }
            this.dataGridViewSearch.Rows.Clear();
            using(StreamReader sr = new StreamReader(fname)) {
                string buffer;
                while((buffer = sr.ReadLine()) != null) {
                    // Blank lines, including the one written for the new-row line, are skipped.
                    if(buffer == "") {
                        continue;
                    }
                    // The raw line goes into the number column even when it is not numeric, so
                    // such rows show no rank or area and carry no Tag.
                    this.dataGridViewSearch.Rows.Add(buffer);
                    int num;
                    if(int.TryParse(buffer, out num)) {
                        int index = this.GetMapIndex(num);
                        if(index != -1) {
                            // Count - 2 is the row just added, because the grid's new-row line
                            // stays last.
                            this.dataGridViewSearch.Rows[this.dataGridViewSearch.Rows.Count - 2].Tag = index;
                            this.dataGridViewSearch.Rows[this.dataGridViewSearch.Rows.Count - 2].Cells[1].Value = this.map[index].rank;
                            this.dataGridViewSearch.Rows[this.dataGridViewSearch.Rows.Count - 2].Cells[2].Value = this.map[index].area;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// MessageBox.Show blocks the calling thread until dismissed, so during loading the worker
        /// waits on the user before it goes on.
        /// </summary>
        private void Error(ErrorKind n) {
            switch(n) {
            case ErrorKind.ダウンロードエラー:
                MessageBox.Show("最新の情報を取得出来ませんでした。");
                break;
            case ErrorKind.ファイル読み込みエラー:
                MessageBox.Show("ファイル読み込みでエラーが発生しました。");
                break;
            }
        }
        /// <summary>
        /// Reads the X, Y and Z values from one coordinate cell; an axis whose label does not
        /// appear in the text keeps the value set by the COORDINATE constructor.
        /// </summary>
        private COORDINATE StringToCoord(string text) {
            COORDINATE coord = new COORDINATE();
            // Drops everything from the first tag on, so only the plain text before any markup is
            // parsed.
            text = Regex.Replace(text, "<.*", "");
            // IndexOf is case-sensitive while the patterns ignore case, so a lowercase "x:" on its
            // own is not read. Example: "X:12 Y:-3 Z:40" matches "X:12", and stripping "X:" leaves
            // "12", so x=12, y=-3, z=40.
            Regex reg;
            if(text.IndexOf("X:") != -1) {
                // The class also matches '|' and '-', so text like "X:-12" parses to -12; a lone
                // "X:" with no digits makes int.Parse throw, caught in GetData.
                reg = new Regex("X:[0-9|-]*", RegexOptions.IgnoreCase);
                Match m = reg.Match(text);
                coord.x = int.Parse(Regex.Replace(m.Value, "X:", ""));
            }
            if(text.IndexOf("Y:") != -1) {
                reg = new Regex("Y:[0-9|-]*", RegexOptions.IgnoreCase);
                Match m = reg.Match(text);
                coord.y = int.Parse(Regex.Replace(m.Value, "Y:", ""));
            }
            if(text.IndexOf("Z:") != -1) {
                reg = new Regex("Z:[0-9|-]*", RegexOptions.IgnoreCase);
                Match m = reg.Match(text);
                coord.z = int.Parse(Regex.Replace(m.Value, "Z:", ""));
            }
            return coord;
        }
        /// <summary>
        /// Returns true only after the rank A table has been read; any exception shows the read
        /// error and returns false.
        /// </summary>
        private bool GetData(string fname) {
            try {
                // The page is read as EUC-JP; the heading patterns compare against the decoded
                // Japanese text.
                using(StreamReader sr = new StreamReader(fname, Encoding.GetEncoding("EUC-JP"))) {
                    string buffer;
                    // Starts in scanning mode, so lines before the first rank heading are ignored.
                    ReadRank readrank = ReadRank.無読み込み;
                    while((buffer = sr.ReadLine()) != null) {
                        // 無読み込み scans for the next rank heading; once set, the following line is
                        // expected to hold that rank's whole table.
                        if(readrank == ReadRank.無読み込み) {
                            // Headings are tested in F to A order; a line that matched none leaves
                            // the state at 無読み込み.
                            if(Regex.IsMatch(buffer, "<h3.*ランクF")) {
                                readrank = ReadRank.ランクF;
                            } else if(Regex.IsMatch(buffer, "<h3.*ランクE")) {
                                readrank = ReadRank.ランクE;
                            } else if(Regex.IsMatch(buffer, "<h3.*ランクD")) {
                                readrank = ReadRank.ランクD;
                            } else if(Regex.IsMatch(buffer, "<h3.*ランクC")) {
                                readrank = ReadRank.ランクC;
                            } else if(Regex.IsMatch(buffer, "<h3.*ランクB")) {
                                readrank = ReadRank.ランクB;
                            } else if(Regex.IsMatch(buffer, "<h3.*ランクA")) {
                                readrank = ReadRank.ランクA;
                            }
                        } else {
                            // The table is expected on a single line; opening tags are stripped
                            // and the closing tags become row separators.
                            buffer = Regex.Replace(buffer, @"<(div|table).*?>", "");
                            string[] sp = {
                                "</div>",
                                "</table>",
                                "<thead>",
                                "</thead>",
                                "<tbody>",
                                "</tbody>",
                                "<tr>",
                                "</tr>"
                            };
                            // Each piece is one table row's cell markup, e.g.
                            // "<td>101</td><td>area</td>...", and empty pieces between adjacent
                            // tags are dropped.
                            string[] rows = buffer.Split(sp, StringSplitOptions.RemoveEmptyEntries);
                            // Skill resets to 0 for each table, so rows before any Skill header
                            // line get "-0".
                            int skill = 0;
                            foreach(string row in rows) {
                                // Opening cell tags go first, so only the closing tags remain to
                                // split cells.
                                string correct = Regex.Replace(row, @"<(th|td).*?>", "");
                                string[] sp2 = { "</th>", "</td>" };
                                // StringSplitOptions.None keeps the empty piece after the last
                                // closing tag, so a row with n cells gives n+1 pieces. A single
                                // header cell such as "Skill 3</th>" gives ["Skill 3", ""], length
                                // 2.
                                string[] column = correct.Split(sp2, StringSplitOptions.None);
                                // A two-cell row is taken as a Skill sub-header, e.g. "Skill 3"
                                // makes later ranks read "F-3".
                                if(column.Length == 2) {
                                    if(column[0].IndexOf("Skill") != -1) {
                                        Regex reg = new Regex("Skill [0-9|-]*", RegexOptions.IgnoreCase);
                                        Match m = reg.Match(column[0]);
                                        try {
                                            // Removing "Skill" from "Skill 3" leaves " 3", which
                                            // int.Parse accepts with its leading space; a heading
                                            // with no digits leaves only a space, which throws and
                                            // sets -1.
                                            skill = int.Parse(Regex.Replace(m.Value, "Skill", ""));
                                        } catch {
                                            skill = -1;
                                        }
                                    }
                                } else if(Regex.IsMatch(column[0], "[0-9]{3}")) {
                                    MAP tmap = new MAP();
                                    tmap.num = int.Parse(column[0]);
                                    // Links and other tags in the area cell are removed so only
                                    // their text remains.
                                    tmap.area = Regex.Replace(column[1], "<.*?>", "");
                                    // StringToCoord can throw on a label with no digits, which
                                    // fails the whole file the same way.
                                    tmap.coord = this.StringToCoord(column[2]);
                                    tmap.enemy = column[3];
                                    tmap.memo = Regex.Replace(column[4], "<.*?>", " ");
                                    // readrank is never 無読み込み here, because table lines are
                                    // handled only after a heading set it.
                                    switch(readrank) {
                                    case ReadRank.ランクF:
                                        tmap.rank = "F-";
                                        break;
                                    case ReadRank.ランクE:
                                        tmap.rank = "E-";
                                        break;
                                    case ReadRank.ランクD:
                                        tmap.rank = "D-";
                                        break;
                                    case ReadRank.ランクC:
                                        tmap.rank = "C-";
                                        break;
                                    case ReadRank.ランクB:
                                        tmap.rank = "B-";
                                        break;
                                    case ReadRank.ランクA:
                                        tmap.rank = "A-";
                                        break;
                                    }
                                    if(skill == -1) {
                                        tmap.rank += "?";
                                    } else {
                                        tmap.rank += skill.ToString();
                                    }
                                    // Entries are added in page order, which is why LoadAll sorts
                                    // the grid afterwards.
                                    this.map.Add(tmap);
                                }
                            }
                            // Rank A is the last table; reaching it means the page parsed fully.
                            if(readrank == ReadRank.ランクA) {
                                return true;
                            } else {
                                // Back to scanning for the next heading after each table line.
                                readrank = ReadRank.無読み込み;
                                continue;
                            }
                        }
                    }
                    // The file ended before the rank A table was read, so the caller treats the
                    // data as incomplete.
                    return false;
                }
            } catch {
                // Entries added before the exception stay in the list; the caller decides whether
                // to clear them.
                this.Error(ErrorKind.ファイル読み込みエラー);
                return false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Container that owns the tooltip so it is disposed along with the form.
        /// </summary>
        private IContainer components = null;
        private Label labelnum;
        private Label labelrank;
        private Label labelarea;
        private Label labelx;
        private Label labely;
        private Label labelz;
        private Label labelguard;
        private Label labelmemo;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button buttonsave;
        private Button buttonload;
        private ToolTip toolTipWikiDate;
        private Panel panelMain;
        private Label labelLoadNow;
        private DGV dataGridViewAll;
        private DGV dataGridViewSearch;
        /// <summary>
        /// The search grid needs its own column objects because a DataGridViewColumn can belong to
        /// only one grid.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        /// <summary>
        /// Also used by LoadAll as the sort key for the full grid.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnNum;
        private DataGridViewTextBoxColumn ColumnRank;
        private DataGridViewTextBoxColumn ColumnArea;

        /// <summary>
        /// Releases the components container before the base form disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls and wires the Load, button Click and search-grid
        /// CellValueChanged events; the SelectionChanged handlers are attached later in LoadStart.
        /// The search grid keeps AllowUserToAddRows at its default, which gives it the new-row line
        /// that the load handler's Count - 2 relies on.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMap));
            this.labelnum = new Label();
            this.labelrank = new Label();
            this.labelarea = new Label();
            this.labelx = new Label();
            this.labely = new Label();
            this.labelz = new Label();
            this.labelguard = new Label();
            this.labelmemo = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.buttonsave = new Button();
            this.buttonload = new Button();
            this.toolTipWikiDate = new ToolTip(this.components);
            this.panelMain = new Panel();
            this.labelLoadNow = new Label();
            this.dataGridViewAll = new DGV();
            this.dataGridViewSearch = new DGV();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.ColumnArea = new DataGridViewTextBoxColumn();
            this.ColumnRank = new DataGridViewTextBoxColumn();
            this.ColumnNum = new DataGridViewTextBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewAll)).BeginInit();
            ((ISupportInitialize)(this.dataGridViewSearch)).BeginInit();
            this.SuspendLayout();
            // labelnum
            this.labelnum.AutoSize = true;
            this.labelnum.Location = new Point(12, 9);
            this.labelnum.Name = "labelnum";
            this.labelnum.Size = new Size(29, 12);
            this.labelnum.TabIndex = 0;
            this.labelnum.Text = "番号";
            // labelrank
            this.labelrank.AutoSize = true;
            this.labelrank.Location = new Point(47, 9);
            this.labelrank.Name = "labelrank";
            this.labelrank.Size = new Size(30, 12);
            this.labelrank.TabIndex = 1;
            this.labelrank.Text = "ランク";
            // labelarea
            this.labelarea.AutoSize = true;
            this.labelarea.Location = new Point(83, 9);
            this.labelarea.Name = "labelarea";
            this.labelarea.Size = new Size(30, 12);
            this.labelarea.TabIndex = 2;
            this.labelarea.Text = "エリア";
            // labelx
            this.labelx.AutoSize = true;
            this.labelx.Location = new Point(11, 21);
            this.labelx.Name = "labelx";
            this.labelx.Size = new Size(37, 12);
            this.labelx.TabIndex = 3;
            this.labelx.Text = "Ｘ座標";
            // labely
            this.labely.AutoSize = true;
            this.labely.Location = new Point(55, 21);
            this.labely.Name = "labely";
            this.labely.Size = new Size(44, 12);
            this.labely.TabIndex = 4;
            this.labely.Text = "(Y座標)";
            // labelz
            this.labelz.AutoSize = true;
            this.labelz.Location = new Point(107, 21);
            this.labelz.Name = "labelz";
            this.labelz.Size = new Size(36, 12);
            this.labelz.TabIndex = 5;
            this.labelz.Text = "Z座標";
            // labelguard
            this.labelguard.AutoSize = true;
            this.labelguard.Location = new Point(12, 37);
            this.labelguard.Name = "labelguard";
            this.labelguard.Size = new Size(94, 12);
            this.labelguard.TabIndex = 6;
            this.labelguard.Text = "ガーディアンの種類";
            // labelmemo
            this.labelmemo.AutoSize = true;
            this.labelmemo.Location = new Point(12, 53);
            this.labelmemo.Name = "labelmemo";
            this.labelmemo.Size = new Size(29, 12);
            this.labelmemo.TabIndex = 7;
            this.labelmemo.Text = "備考";
            // tabControl1
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(3, 94);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(288, 271);
            this.tabControl1.TabIndex = 17;
            // tabPage1
            this.tabPage1.Controls.Add(this.dataGridViewAll);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(280, 245);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "全て";
            this.tabPage1.UseVisualStyleBackColor = true;
            // tabPage2
            this.tabPage2.Controls.Add(this.dataGridViewSearch);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(280, 245);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "検索";
            this.tabPage2.UseVisualStyleBackColor = true;
            // buttonsave
            this.buttonsave.Location = new Point(180, 68);
            this.buttonsave.Name = "buttonsave";
            this.buttonsave.Size = new Size(43, 20);
            this.buttonsave.TabIndex = 18;
            this.buttonsave.Text = "SAVE";
            this.buttonsave.UseVisualStyleBackColor = true;
            this.buttonsave.Click += new EventHandler(this.buttonsave_Click);
            // buttonload
            this.buttonload.Location = new Point(229, 68);
            this.buttonload.Name = "buttonload";
            this.buttonload.Size = new Size(43, 20);
            this.buttonload.TabIndex = 19;
            this.buttonload.Text = "LOAD";
            this.buttonload.UseVisualStyleBackColor = true;
            this.buttonload.Click += new EventHandler(this.buttonload_Click);
            // panelMain
            this.panelMain.Controls.Add(this.labelnum);
            this.panelMain.Controls.Add(this.tabControl1);
            this.panelMain.Controls.Add(this.buttonload);
            this.panelMain.Controls.Add(this.labelrank);
            this.panelMain.Controls.Add(this.buttonsave);
            this.panelMain.Controls.Add(this.labelarea);
            this.panelMain.Controls.Add(this.labelx);
            this.panelMain.Controls.Add(this.labely);
            this.panelMain.Controls.Add(this.labelz);
            this.panelMain.Controls.Add(this.labelguard);
            this.panelMain.Controls.Add(this.labelmemo);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(294, 368);
            this.panelMain.TabIndex = 20;
            // labelLoadNow
            this.labelLoadNow.AutoSize = true;
            this.labelLoadNow.Location = new Point(13, 13);
            this.labelLoadNow.Name = "labelLoadNow";
            this.labelLoadNow.Size = new Size(41, 12);
            this.labelLoadNow.TabIndex = 21;
            this.labelLoadNow.Text = "読込中";
            // dataGridViewAll
            this.dataGridViewAll.AllowUserToAddRows = false;
            this.dataGridViewAll.AllowUserToDeleteRows = false;
            this.dataGridViewAll.AllowUserToResizeColumns = false;
            this.dataGridViewAll.AllowUserToResizeRows = false;
            this.dataGridViewAll.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAll.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnNum,
                this.ColumnRank,
                this.ColumnArea
            });
            this.dataGridViewAll.Dock = DockStyle.Fill;
            this.dataGridViewAll.Location = new Point(3, 3);
            this.dataGridViewAll.MultiSelect = false;
            this.dataGridViewAll.Name = "dataGridViewAll";
            this.dataGridViewAll.ReadOnly = true;
            this.dataGridViewAll.RowHeadersVisible = false;
            this.dataGridViewAll.RowTemplate.Height = 21;
            this.dataGridViewAll.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAll.Size = new Size(274, 239);
            this.dataGridViewAll.TabIndex = 0;
            // dataGridViewSearch
            this.dataGridViewSearch.AllowUserToResizeColumns = false;
            this.dataGridViewSearch.AllowUserToResizeRows = false;
            this.dataGridViewSearch.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSearch.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn1,
                this.dataGridViewTextBoxColumn2,
                this.dataGridViewTextBoxColumn3
            });
            this.dataGridViewSearch.Dock = DockStyle.Fill;
            this.dataGridViewSearch.Location = new Point(3, 3);
            this.dataGridViewSearch.MultiSelect = false;
            this.dataGridViewSearch.Name = "dataGridViewSearch";
            this.dataGridViewSearch.RowHeadersVisible = false;
            this.dataGridViewSearch.RowTemplate.Height = 21;
            this.dataGridViewSearch.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSearch.Size = new Size(274, 239);
            this.dataGridViewSearch.TabIndex = 1;
            this.dataGridViewSearch.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewSearch_CellValueChanged);
            // dataGridViewTextBoxColumn1
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn1.HeaderText = "番号";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Width = 54;
            // dataGridViewTextBoxColumn2
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.HeaderText = "ランク";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Width = 55;
            // dataGridViewTextBoxColumn3
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "エリア";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.False;
            // ColumnArea
            this.ColumnArea.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnArea.HeaderText = "エリア";
            this.ColumnArea.Name = "ColumnArea";
            this.ColumnArea.ReadOnly = true;
            this.ColumnArea.Resizable = DataGridViewTriState.False;
            // ColumnRank
            this.ColumnRank.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnRank.HeaderText = "ランク";
            this.ColumnRank.Name = "ColumnRank";
            this.ColumnRank.ReadOnly = true;
            this.ColumnRank.Resizable = DataGridViewTriState.False;
            this.ColumnRank.Width = 55;
            // ColumnNum
            this.ColumnNum.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnNum.HeaderText = "番号";
            this.ColumnNum.Name = "ColumnNum";
            this.ColumnNum.ReadOnly = true;
            this.ColumnNum.Resizable = DataGridViewTriState.False;
            this.ColumnNum.Width = 54;
            // FormMap
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(294, 368);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.labelLoadNow);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMap";
            this.Text = "ハイ、地～図";
            this.Load += new EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewAll)).EndInit();
            ((ISupportInitialize)(this.dataGridViewSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
