namespace SylaFen {
	using System;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Web;

	partial class MainForm {
		// <summary>
		// Required designer variable.
		// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.verticalSplitContainer = new System.Windows.Forms.SplitContainer();
			this.horizontalSplitContainer = new System.Windows.Forms.SplitContainer();
			this.targetListView = new System.Windows.Forms.ListView();
			this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.fileNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.titleColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.artistColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.artistForSearchColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.albumColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.trackNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.targetContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.removeSelectionTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreFailureTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updateInformationTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.inputArtistForSearchTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.openTargetFolderTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchOnGoogleTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.clearListTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeExistingTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.abortLyricsRequestButton = new System.Windows.Forms.Button();
			this.startLyricsRequestButton = new System.Windows.Forms.Button();
			this.reloadLyricsSearchEngine = new System.Windows.Forms.Button();
			this.candidateListView = new System.Windows.Forms.ListView();
			this.matchLevelColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.searchedTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.searchedArtistColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.firstLineColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.lyricsSearchEngineColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.candidateContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.clearListCandidateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoModeLyricsSearchEngineComboBox = new System.Windows.Forms.ComboBox();
			this.candidateSearchLyricsSearchEngineComboBox = new System.Windows.Forms.ComboBox();
			this.abortAutoModeButton = new System.Windows.Forms.Button();
			this.startAutoModeButton = new System.Windows.Forms.Button();
			this.autoModeLabel = new System.Windows.Forms.Label();
			this.abortCandidateSearchButton = new System.Windows.Forms.Button();
			this.startCandidateSearchButton = new System.Windows.Forms.Button();
			this.cutArtistButton = new System.Windows.Forms.Button();
			this.cutTitleButton = new System.Windows.Forms.Button();
			this.artistTextBox = new System.Windows.Forms.TextBox();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.autoModeLyricsSearchEngineLabel = new System.Windows.Forms.Label();
			this.ArtistLabel = new System.Windows.Forms.Label();
			this.candidateSearchLyricsSearchEngineLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.readLyricsFromUriButton = new System.Windows.Forms.Button();
			this.saveLyricsAsButton = new System.Windows.Forms.Button();
			this.saveLyricsButton = new System.Windows.Forms.Button();
			this.lyricsTextBox = new System.Windows.Forms.TextBox();
			this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.clearListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeExistingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreFailureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updateInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.endToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lyricsSearchEngineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.usingAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mySelection1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mySelection2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mySelection3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mySelection4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mySelection5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.topPageBrowseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setPreferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.verticalSplitContainer)).BeginInit();
			this.verticalSplitContainer.Panel1.SuspendLayout();
			this.verticalSplitContainer.Panel2.SuspendLayout();
			this.verticalSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.horizontalSplitContainer)).BeginInit();
			this.horizontalSplitContainer.Panel1.SuspendLayout();
			this.horizontalSplitContainer.Panel2.SuspendLayout();
			this.horizontalSplitContainer.SuspendLayout();
			this.targetContextMenuStrip.SuspendLayout();
			this.candidateContextMenuStrip.SuspendLayout();
			this.mainMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// verticalSplitContainer
			// 
			this.verticalSplitContainer.BackColor = System.Drawing.SystemColors.Control;
			this.verticalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.verticalSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.verticalSplitContainer.Location = new System.Drawing.Point(0, 26);
			this.verticalSplitContainer.Margin = new System.Windows.Forms.Padding(0);
			this.verticalSplitContainer.Name = "verticalSplitContainer";
			// 
			// verticalSplitContainer.Panel1
			// 
			this.verticalSplitContainer.Panel1.Controls.Add(this.horizontalSplitContainer);
			// 
			// verticalSplitContainer.Panel2
			// 
			this.verticalSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.verticalSplitContainer.Panel2.Controls.Add(this.statusLabel);
			this.verticalSplitContainer.Panel2.Controls.Add(this.readLyricsFromUriButton);
			this.verticalSplitContainer.Panel2.Controls.Add(this.saveLyricsAsButton);
			this.verticalSplitContainer.Panel2.Controls.Add(this.saveLyricsButton);
			this.verticalSplitContainer.Panel2.Controls.Add(this.lyricsTextBox);
			this.verticalSplitContainer.Size = new System.Drawing.Size(1008, 704);
			this.verticalSplitContainer.SplitterDistance = 803;
			this.verticalSplitContainer.SplitterWidth = 5;
			this.verticalSplitContainer.TabIndex = 1;
			// 
			// horizontalSplitContainer
			// 
			this.horizontalSplitContainer.BackColor = System.Drawing.SystemColors.Control;
			this.horizontalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.horizontalSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.horizontalSplitContainer.Margin = new System.Windows.Forms.Padding(0);
			this.horizontalSplitContainer.Name = "horizontalSplitContainer";
			this.horizontalSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// horizontalSplitContainer.Panel1
			// 
			this.horizontalSplitContainer.Panel1.Controls.Add(this.targetListView);
			// 
			// horizontalSplitContainer.Panel2
			// 
			this.horizontalSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.horizontalSplitContainer.Panel2.Controls.Add(this.abortLyricsRequestButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.startLyricsRequestButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.reloadLyricsSearchEngine);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.candidateListView);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.autoModeLyricsSearchEngineComboBox);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.candidateSearchLyricsSearchEngineComboBox);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.abortAutoModeButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.startAutoModeButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.autoModeLabel);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.abortCandidateSearchButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.startCandidateSearchButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.cutArtistButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.cutTitleButton);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.artistTextBox);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.titleTextBox);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.autoModeLyricsSearchEngineLabel);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.ArtistLabel);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.candidateSearchLyricsSearchEngineLabel);
			this.horizontalSplitContainer.Panel2.Controls.Add(this.titleLabel);
			this.horizontalSplitContainer.Size = new System.Drawing.Size(803, 704);
			this.horizontalSplitContainer.SplitterDistance = 339;
			this.horizontalSplitContainer.SplitterWidth = 5;
			this.horizontalSplitContainer.TabIndex = 0;
			// 
			// targetListView
			// 
			this.targetListView.AllowDrop = true;
			this.targetListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.statusColumnHeader,
            this.fileNameColumnHeader,
            this.titleColumnHeader,
            this.artistColumnHeader,
            this.artistForSearchColumnHeader,
            this.albumColumnHeader,
            this.trackNumberColumnHeader});
			this.targetListView.ContextMenuStrip = this.targetContextMenuStrip;
			this.targetListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.targetListView.FullRowSelect = true;
			this.targetListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.targetListView.HideSelection = false;
			this.targetListView.Location = new System.Drawing.Point(0, 0);
			this.targetListView.Margin = new System.Windows.Forms.Padding(0);
			this.targetListView.Name = "targetListView";
			this.targetListView.Size = new System.Drawing.Size(803, 339);
			this.targetListView.TabIndex = 0;
			this.targetListView.UseCompatibleStateImageBehavior = false;
			this.targetListView.View = System.Windows.Forms.View.Details;
			this.targetListView.SelectedIndexChanged += new System.EventHandler(this.TargetListView_SelectedIndexChanged);
			this.targetListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.TargetListView_DragDrop);
			this.targetListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.TargetListView_DragEnter);
			this.targetListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TargetListView_KeyDown);
			// 
			// statusColumnHeader
			// 
			this.statusColumnHeader.Text = "ステータス";
			this.statusColumnHeader.Width = 25;
			// 
			// fileNameColumnHeader
			// 
			this.fileNameColumnHeader.Text = "ファイル";
			this.fileNameColumnHeader.Width = 180;
			// 
			// titleColumnHeader
			// 
			this.titleColumnHeader.Text = "タイトル";
			this.titleColumnHeader.Width = 210;
			// 
			// artistColumnHeader
			// 
			this.artistColumnHeader.Text = "アーティスト";
			this.artistColumnHeader.Width = 150;
			// 
			// artistForSearchColumnHeader
			// 
			this.artistForSearchColumnHeader.Text = "検索用アーティスト";
			this.artistForSearchColumnHeader.Width = 30;
			// 
			// albumColumnHeader
			// 
			this.albumColumnHeader.Text = "アルバム";
			this.albumColumnHeader.Width = 150;
			// 
			// trackNumberColumnHeader
			// 
			this.trackNumberColumnHeader.Text = "トラック番号";
			this.trackNumberColumnHeader.Width = 30;
			// 
			// targetContextMenuStrip
			// 
			this.targetContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeSelectionTargetToolStripMenuItem,
            this.restoreFailureTargetToolStripMenuItem,
            this.updateInformationTargetToolStripMenuItem,
            this.inputArtistForSearchTargetToolStripMenuItem,
            this.toolStripMenuItem5,
            this.openTargetFolderTargetToolStripMenuItem,
            this.searchOnGoogleTargetToolStripMenuItem,
            this.toolStripMenuItem3,
            this.clearListTargetToolStripMenuItem,
            this.removeExistingTargetToolStripMenuItem});
			this.targetContextMenuStrip.Name = "targetContextMenuStrip";
			this.targetContextMenuStrip.ShowImageMargin = false;
			this.targetContextMenuStrip.Size = new System.Drawing.Size(184, 192);
			// 
			// removeSelectionTargetToolStripMenuItem
			// 
			this.removeSelectionTargetToolStripMenuItem.Name = "removeSelectionTargetToolStripMenuItem";
			this.removeSelectionTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.removeSelectionTargetToolStripMenuItem.Text = "削除";
			this.removeSelectionTargetToolStripMenuItem.Click += new System.EventHandler(this.RemoveSelectionTargetToolStripMenuItem_Click);
			// 
			// restoreFailureTargetToolStripMenuItem
			// 
			this.restoreFailureTargetToolStripMenuItem.Name = "restoreFailureTargetToolStripMenuItem";
			this.restoreFailureTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.restoreFailureTargetToolStripMenuItem.Text = "×を－に戻す";
			this.restoreFailureTargetToolStripMenuItem.Click += new System.EventHandler(this.RestoreFailureTargetToolStripMenuItem_Click);
			// 
			// updateInformationTargetToolStripMenuItem
			// 
			this.updateInformationTargetToolStripMenuItem.Name = "updateInformationTargetToolStripMenuItem";
			this.updateInformationTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.updateInformationTargetToolStripMenuItem.Text = "情報の更新";
			this.updateInformationTargetToolStripMenuItem.Click += new System.EventHandler(this.UpdateInformationTargetToolStripMenuItem_Click);
			// 
			// inputArtistForSearchTargetToolStripMenuItem
			// 
			this.inputArtistForSearchTargetToolStripMenuItem.Name = "inputArtistForSearchTargetToolStripMenuItem";
			this.inputArtistForSearchTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.inputArtistForSearchTargetToolStripMenuItem.Text = "検索用アーティスト入力";
			this.inputArtistForSearchTargetToolStripMenuItem.Click += new System.EventHandler(this.InputArtistForSearchTargetToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(180, 6);
			// 
			// openTargetFolderTargetToolStripMenuItem
			// 
			this.openTargetFolderTargetToolStripMenuItem.Name = "openTargetFolderTargetToolStripMenuItem";
			this.openTargetFolderTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.openTargetFolderTargetToolStripMenuItem.Text = "対象のフォルダを開く";
			this.openTargetFolderTargetToolStripMenuItem.Click += new System.EventHandler(this.OpenTargetFolderTargetToolStripMenuItem_Click);
			// 
			// searchOnGoogleTargetToolStripMenuItem
			// 
			this.searchOnGoogleTargetToolStripMenuItem.Name = "searchOnGoogleTargetToolStripMenuItem";
			this.searchOnGoogleTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.searchOnGoogleTargetToolStripMenuItem.Text = "googleで検索";
			this.searchOnGoogleTargetToolStripMenuItem.Click += new System.EventHandler(this.SearchOnGoogleTargetToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(180, 6);
			// 
			// clearListTargetToolStripMenuItem
			// 
			this.clearListTargetToolStripMenuItem.Name = "clearListTargetToolStripMenuItem";
			this.clearListTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.clearListTargetToolStripMenuItem.Text = "リストをクリア";
			this.clearListTargetToolStripMenuItem.Click += new System.EventHandler(this.ClearListToolStripMenuItem_Click);
			// 
			// removeExistingTargetToolStripMenuItem
			// 
			this.removeExistingTargetToolStripMenuItem.Name = "removeExistingTargetToolStripMenuItem";
			this.removeExistingTargetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.removeExistingTargetToolStripMenuItem.Text = "歌詞ありを削除";
			this.removeExistingTargetToolStripMenuItem.Click += new System.EventHandler(this.RemoveExistingToolStripMenuItem_Click);
			// 
			// abortLyricsRequestButton
			// 
			this.abortLyricsRequestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.abortLyricsRequestButton.Enabled = false;
			this.abortLyricsRequestButton.Location = new System.Drawing.Point(780, 212);
			this.abortLyricsRequestButton.Name = "abortLyricsRequestButton";
			this.abortLyricsRequestButton.Size = new System.Drawing.Size(23, 75);
			this.abortLyricsRequestButton.TabIndex = 18;
			this.abortLyricsRequestButton.Text = "中断";
			this.abortLyricsRequestButton.UseVisualStyleBackColor = true;
			this.abortLyricsRequestButton.Click += new System.EventHandler(this.AbortLyricsRequestButton_Click);
			// 
			// startLyricsRequestButton
			// 
			this.startLyricsRequestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.startLyricsRequestButton.Enabled = false;
			this.startLyricsRequestButton.Location = new System.Drawing.Point(780, 131);
			this.startLyricsRequestButton.Name = "startLyricsRequestButton";
			this.startLyricsRequestButton.Size = new System.Drawing.Size(23, 75);
			this.startLyricsRequestButton.TabIndex = 17;
			this.startLyricsRequestButton.Text = "歌詞取得";
			this.startLyricsRequestButton.UseVisualStyleBackColor = true;
			this.startLyricsRequestButton.Click += new System.EventHandler(this.StartLyricsRequestButton_Click);
			// 
			// reloadLyricsSearchEngine
			// 
			this.reloadLyricsSearchEngine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.reloadLyricsSearchEngine.Location = new System.Drawing.Point(757, 78);
			this.reloadLyricsSearchEngine.Name = "reloadLyricsSearchEngine";
			this.reloadLyricsSearchEngine.Size = new System.Drawing.Size(26, 23);
			this.reloadLyricsSearchEngine.TabIndex = 13;
			this.reloadLyricsSearchEngine.Text = "↑";
			this.reloadLyricsSearchEngine.UseVisualStyleBackColor = true;
			this.reloadLyricsSearchEngine.Click += new System.EventHandler(this.ReloadLyricsSearchEngine_Click);
			// 
			// candidateListView
			// 
			this.candidateListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.candidateListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.matchLevelColumnHeader,
            this.searchedTitleColumnHeader,
            this.searchedArtistColumnHeader,
            this.firstLineColumnHeader,
            this.lyricsSearchEngineColumnHeader});
			this.candidateListView.ContextMenuStrip = this.candidateContextMenuStrip;
			this.candidateListView.FullRowSelect = true;
			this.candidateListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.candidateListView.HideSelection = false;
			this.candidateListView.Location = new System.Drawing.Point(0, 110);
			this.candidateListView.Margin = new System.Windows.Forms.Padding(0);
			this.candidateListView.MultiSelect = false;
			this.candidateListView.Name = "candidateListView";
			this.candidateListView.Size = new System.Drawing.Size(773, 248);
			this.candidateListView.TabIndex = 16;
			this.candidateListView.UseCompatibleStateImageBehavior = false;
			this.candidateListView.View = System.Windows.Forms.View.Details;
			this.candidateListView.SelectedIndexChanged += new System.EventHandler(this.CandidateListView_SelectedIndexChanged);
			this.candidateListView.DoubleClick += new System.EventHandler(this.CandidateListView_DoubleClick);
			// 
			// matchLevelColumnHeader
			// 
			this.matchLevelColumnHeader.Text = "マッチレベル";
			this.matchLevelColumnHeader.Width = 25;
			// 
			// searchedTitleColumnHeader
			// 
			this.searchedTitleColumnHeader.Text = "タイトル (検索結果)";
			this.searchedTitleColumnHeader.Width = 180;
			// 
			// searchedArtistColumnHeader
			// 
			this.searchedArtistColumnHeader.Text = "アーティスト (検索結果)";
			this.searchedArtistColumnHeader.Width = 180;
			// 
			// firstLineColumnHeader
			// 
			this.firstLineColumnHeader.Text = "歌い出し";
			this.firstLineColumnHeader.Width = 240;
			// 
			// lyricsSearchEngineColumnHeader
			// 
			this.lyricsSearchEngineColumnHeader.Text = "歌詞検索エンジン";
			this.lyricsSearchEngineColumnHeader.Width = 120;
			// 
			// candidateContextMenuStrip
			// 
			this.candidateContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearListCandidateToolStripMenuItem});
			this.candidateContextMenuStrip.Name = "candidateContextMenuStrip";
			this.candidateContextMenuStrip.ShowImageMargin = false;
			this.candidateContextMenuStrip.Size = new System.Drawing.Size(160, 26);
			// 
			// clearListCandidateToolStripMenuItem
			// 
			this.clearListCandidateToolStripMenuItem.Name = "clearListCandidateToolStripMenuItem";
			this.clearListCandidateToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.clearListCandidateToolStripMenuItem.Text = "リストをクリアする";
			this.clearListCandidateToolStripMenuItem.Click += new System.EventHandler(this.ClearListCandidateToolStripMenuItem_Click);
			// 
			// autoModeLyricsSearchEngineComboBox
			// 
			this.autoModeLyricsSearchEngineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.autoModeLyricsSearchEngineComboBox.FormattingEnabled = true;
			this.autoModeLyricsSearchEngineComboBox.Location = new System.Drawing.Point(346, 9);
			this.autoModeLyricsSearchEngineComboBox.Margin = new System.Windows.Forms.Padding(2);
			this.autoModeLyricsSearchEngineComboBox.Name = "autoModeLyricsSearchEngineComboBox";
			this.autoModeLyricsSearchEngineComboBox.Size = new System.Drawing.Size(190, 23);
			this.autoModeLyricsSearchEngineComboBox.TabIndex = 4;
			this.autoModeLyricsSearchEngineComboBox.SelectedIndexChanged += new System.EventHandler(this.AutoModeLyricsSearchEngineComboBox_SelectedIndexChanged);
			// 
			// candidateSearchLyricsSearchEngineComboBox
			// 
			this.candidateSearchLyricsSearchEngineComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.candidateSearchLyricsSearchEngineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.candidateSearchLyricsSearchEngineComboBox.FormattingEnabled = true;
			this.candidateSearchLyricsSearchEngineComboBox.Location = new System.Drawing.Point(593, 48);
			this.candidateSearchLyricsSearchEngineComboBox.Margin = new System.Windows.Forms.Padding(2);
			this.candidateSearchLyricsSearchEngineComboBox.Name = "candidateSearchLyricsSearchEngineComboBox";
			this.candidateSearchLyricsSearchEngineComboBox.Size = new System.Drawing.Size(190, 23);
			this.candidateSearchLyricsSearchEngineComboBox.TabIndex = 12;
			this.candidateSearchLyricsSearchEngineComboBox.SelectedIndexChanged += new System.EventHandler(this.CandidateSearchLyricsSearchEngineComboBox_SelectedIndexChanged);
			// 
			// abortAutoModeButton
			// 
			this.abortAutoModeButton.Enabled = false;
			this.abortAutoModeButton.Location = new System.Drawing.Point(167, 8);
			this.abortAutoModeButton.Margin = new System.Windows.Forms.Padding(2);
			this.abortAutoModeButton.Name = "abortAutoModeButton";
			this.abortAutoModeButton.Size = new System.Drawing.Size(75, 23);
			this.abortAutoModeButton.TabIndex = 2;
			this.abortAutoModeButton.Text = "中断";
			this.abortAutoModeButton.UseVisualStyleBackColor = true;
			this.abortAutoModeButton.Click += new System.EventHandler(this.AbortAutoModeButton_Click);
			// 
			// startAutoModeButton
			// 
			this.startAutoModeButton.Enabled = false;
			this.startAutoModeButton.Location = new System.Drawing.Point(86, 8);
			this.startAutoModeButton.Margin = new System.Windows.Forms.Padding(2);
			this.startAutoModeButton.Name = "startAutoModeButton";
			this.startAutoModeButton.Size = new System.Drawing.Size(75, 23);
			this.startAutoModeButton.TabIndex = 1;
			this.startAutoModeButton.Text = "開始";
			this.startAutoModeButton.UseVisualStyleBackColor = true;
			this.startAutoModeButton.Click += new System.EventHandler(this.StartAutoModeButton_Click);
			// 
			// autoModeLabel
			// 
			this.autoModeLabel.AutoSize = true;
			this.autoModeLabel.Location = new System.Drawing.Point(12, 12);
			this.autoModeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.autoModeLabel.Name = "autoModeLabel";
			this.autoModeLabel.Size = new System.Drawing.Size(58, 15);
			this.autoModeLabel.TabIndex = 0;
			this.autoModeLabel.Text = "自動モード";
			// 
			// abortCandidateSearchButton
			// 
			this.abortCandidateSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.abortCandidateSearchButton.Enabled = false;
			this.abortCandidateSearchButton.Location = new System.Drawing.Point(582, 78);
			this.abortCandidateSearchButton.Margin = new System.Windows.Forms.Padding(2);
			this.abortCandidateSearchButton.Name = "abortCandidateSearchButton";
			this.abortCandidateSearchButton.Size = new System.Drawing.Size(75, 23);
			this.abortCandidateSearchButton.TabIndex = 15;
			this.abortCandidateSearchButton.Text = "中断";
			this.abortCandidateSearchButton.UseVisualStyleBackColor = true;
			this.abortCandidateSearchButton.Click += new System.EventHandler(this.AbortCandidateSearchButton_Click);
			// 
			// startCandidateSearchButton
			// 
			this.startCandidateSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.startCandidateSearchButton.Enabled = false;
			this.startCandidateSearchButton.Location = new System.Drawing.Point(500, 78);
			this.startCandidateSearchButton.Margin = new System.Windows.Forms.Padding(2);
			this.startCandidateSearchButton.Name = "startCandidateSearchButton";
			this.startCandidateSearchButton.Size = new System.Drawing.Size(75, 23);
			this.startCandidateSearchButton.TabIndex = 14;
			this.startCandidateSearchButton.Text = "候補検索";
			this.startCandidateSearchButton.UseVisualStyleBackColor = true;
			this.startCandidateSearchButton.Click += new System.EventHandler(this.StartCandidateSearchButton_Click);
			// 
			// cutArtistButton
			// 
			this.cutArtistButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cutArtistButton.Location = new System.Drawing.Point(422, 78);
			this.cutArtistButton.Margin = new System.Windows.Forms.Padding(2);
			this.cutArtistButton.Name = "cutArtistButton";
			this.cutArtistButton.Size = new System.Drawing.Size(54, 23);
			this.cutArtistButton.TabIndex = 10;
			this.cutArtistButton.Text = "カット";
			this.cutArtistButton.UseVisualStyleBackColor = true;
			this.cutArtistButton.Click += new System.EventHandler(this.CutArtistButton_Click);
			// 
			// cutTitleButton
			// 
			this.cutTitleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cutTitleButton.Location = new System.Drawing.Point(422, 48);
			this.cutTitleButton.Margin = new System.Windows.Forms.Padding(2);
			this.cutTitleButton.Name = "cutTitleButton";
			this.cutTitleButton.Size = new System.Drawing.Size(54, 23);
			this.cutTitleButton.TabIndex = 7;
			this.cutTitleButton.Text = "カット";
			this.cutTitleButton.UseVisualStyleBackColor = true;
			this.cutTitleButton.Click += new System.EventHandler(this.CutTitleButton_Click);
			// 
			// artistTextBox
			// 
			this.artistTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.artistTextBox.Location = new System.Drawing.Point(73, 79);
			this.artistTextBox.Margin = new System.Windows.Forms.Padding(2);
			this.artistTextBox.Name = "artistTextBox";
			this.artistTextBox.Size = new System.Drawing.Size(345, 23);
			this.artistTextBox.TabIndex = 9;
			this.artistTextBox.TextChanged += new System.EventHandler(this.TitleTextBox_ArtistTextBox_TextChanged);
			// 
			// titleTextBox
			// 
			this.titleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.titleTextBox.Location = new System.Drawing.Point(73, 48);
			this.titleTextBox.Margin = new System.Windows.Forms.Padding(2);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(345, 23);
			this.titleTextBox.TabIndex = 6;
			this.titleTextBox.TextChanged += new System.EventHandler(this.TitleTextBox_ArtistTextBox_TextChanged);
			// 
			// autoModeLyricsSearchEngineLabel
			// 
			this.autoModeLyricsSearchEngineLabel.AutoSize = true;
			this.autoModeLyricsSearchEngineLabel.Location = new System.Drawing.Point(250, 12);
			this.autoModeLyricsSearchEngineLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.autoModeLyricsSearchEngineLabel.Name = "autoModeLyricsSearchEngineLabel";
			this.autoModeLyricsSearchEngineLabel.Size = new System.Drawing.Size(92, 15);
			this.autoModeLyricsSearchEngineLabel.TabIndex = 3;
			this.autoModeLyricsSearchEngineLabel.Text = "歌詞検索エンジン";
			// 
			// ArtistLabel
			// 
			this.ArtistLabel.AutoSize = true;
			this.ArtistLabel.Location = new System.Drawing.Point(11, 82);
			this.ArtistLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.ArtistLabel.Name = "ArtistLabel";
			this.ArtistLabel.Size = new System.Drawing.Size(59, 15);
			this.ArtistLabel.TabIndex = 8;
			this.ArtistLabel.Text = "アーティスト";
			// 
			// candidateSearchLyricsSearchEngineLabel
			// 
			this.candidateSearchLyricsSearchEngineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.candidateSearchLyricsSearchEngineLabel.AutoSize = true;
			this.candidateSearchLyricsSearchEngineLabel.Location = new System.Drawing.Point(497, 51);
			this.candidateSearchLyricsSearchEngineLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.candidateSearchLyricsSearchEngineLabel.Name = "candidateSearchLyricsSearchEngineLabel";
			this.candidateSearchLyricsSearchEngineLabel.Size = new System.Drawing.Size(92, 15);
			this.candidateSearchLyricsSearchEngineLabel.TabIndex = 11;
			this.candidateSearchLyricsSearchEngineLabel.Text = "歌詞検索エンジン";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new System.Drawing.Point(12, 52);
			this.titleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(42, 15);
			this.titleLabel.TabIndex = 5;
			this.titleLabel.Text = "タイトル";
			// 
			// statusLabel
			// 
			this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.statusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.statusLabel.Location = new System.Drawing.Point(1, 684);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(197, 20);
			this.statusLabel.TabIndex = 4;
			this.statusLabel.Text = "ステータス";
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// readLyricsFromUriButton
			// 
			this.readLyricsFromUriButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.readLyricsFromUriButton.Location = new System.Drawing.Point(124, 0);
			this.readLyricsFromUriButton.Margin = new System.Windows.Forms.Padding(2);
			this.readLyricsFromUriButton.Name = "readLyricsFromUriButton";
			this.readLyricsFromUriButton.Size = new System.Drawing.Size(75, 23);
			this.readLyricsFromUriButton.TabIndex = 2;
			this.readLyricsFromUriButton.Text = "URI指定";
			this.readLyricsFromUriButton.UseVisualStyleBackColor = true;
			this.readLyricsFromUriButton.Click += new System.EventHandler(this.ReadLyricsFromUri_Click);
			// 
			// saveLyricsAsButton
			// 
			this.saveLyricsAsButton.Enabled = false;
			this.saveLyricsAsButton.Location = new System.Drawing.Point(82, 0);
			this.saveLyricsAsButton.Margin = new System.Windows.Forms.Padding(2);
			this.saveLyricsAsButton.Name = "saveLyricsAsButton";
			this.saveLyricsAsButton.Size = new System.Drawing.Size(29, 23);
			this.saveLyricsAsButton.TabIndex = 1;
			this.saveLyricsAsButton.Text = "...";
			this.saveLyricsAsButton.UseVisualStyleBackColor = true;
			this.saveLyricsAsButton.Click += new System.EventHandler(this.SaveLyricsAsButton_Click);
			// 
			// saveLyricsButton
			// 
			this.saveLyricsButton.Enabled = false;
			this.saveLyricsButton.Location = new System.Drawing.Point(1, 0);
			this.saveLyricsButton.Margin = new System.Windows.Forms.Padding(2);
			this.saveLyricsButton.Name = "saveLyricsButton";
			this.saveLyricsButton.Size = new System.Drawing.Size(75, 23);
			this.saveLyricsButton.TabIndex = 0;
			this.saveLyricsButton.Text = "保存";
			this.saveLyricsButton.UseVisualStyleBackColor = true;
			this.saveLyricsButton.Click += new System.EventHandler(this.SaveLyricsButton_Click);
			// 
			// lyricsTextBox
			// 
			this.lyricsTextBox.AllowDrop = true;
			this.lyricsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lyricsTextBox.Location = new System.Drawing.Point(0, 27);
			this.lyricsTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.lyricsTextBox.Multiline = true;
			this.lyricsTextBox.Name = "lyricsTextBox";
			this.lyricsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.lyricsTextBox.Size = new System.Drawing.Size(198, 657);
			this.lyricsTextBox.TabIndex = 3;
			this.lyricsTextBox.WordWrap = false;
			this.lyricsTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.LyricsTextBox_DragDrop);
			this.lyricsTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.LyricsTextBox_DragEnter);
			// 
			// mainMenuStrip
			// 
			this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.lyricsSearchEngineToolStripMenuItem,
            this.toolToolStripMenuItem});
			this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.mainMenuStrip.Name = "mainMenuStrip";
			this.mainMenuStrip.Size = new System.Drawing.Size(1008, 26);
			this.mainMenuStrip.TabIndex = 0;
			this.mainMenuStrip.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileToolStripMenuItem,
            this.openFolderToolStripMenuItem,
            this.toolStripMenuItem1,
            this.clearListToolStripMenuItem,
            this.removeExistingToolStripMenuItem,
            this.restoreFailureToolStripMenuItem,
            this.updateInformationToolStripMenuItem,
            this.toolStripMenuItem2,
            this.endToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
			this.fileToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// openFileToolStripMenuItem
			// 
			this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
			this.openFileToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.openFileToolStripMenuItem.Text = "ファイルを開く(&O)";
			this.openFileToolStripMenuItem.Click += new System.EventHandler(this.OpenFileToolStripMenuItem_Click);
			// 
			// openFolderToolStripMenuItem
			// 
			this.openFolderToolStripMenuItem.Name = "openFolderToolStripMenuItem";
			this.openFolderToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.openFolderToolStripMenuItem.Text = "フォルダを開く(&D)";
			this.openFolderToolStripMenuItem.Click += new System.EventHandler(this.OpenFolderToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
			// 
			// clearListToolStripMenuItem
			// 
			this.clearListToolStripMenuItem.Name = "clearListToolStripMenuItem";
			this.clearListToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.clearListToolStripMenuItem.Text = "リストをクリア(&C)";
			this.clearListToolStripMenuItem.Click += new System.EventHandler(this.ClearListToolStripMenuItem_Click);
			// 
			// removeExistingToolStripMenuItem
			// 
			this.removeExistingToolStripMenuItem.Name = "removeExistingToolStripMenuItem";
			this.removeExistingToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.removeExistingToolStripMenuItem.Text = "歌詞ありを削除(&R)";
			this.removeExistingToolStripMenuItem.Click += new System.EventHandler(this.RemoveExistingToolStripMenuItem_Click);
			// 
			// restoreFailureToolStripMenuItem
			// 
			this.restoreFailureToolStripMenuItem.Name = "restoreFailureToolStripMenuItem";
			this.restoreFailureToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.restoreFailureToolStripMenuItem.Text = "×を－に戻す(&B)";
			this.restoreFailureToolStripMenuItem.Click += new System.EventHandler(this.RestoreFailureToolStripMenuItem_Click);
			// 
			// updateInformationToolStripMenuItem
			// 
			this.updateInformationToolStripMenuItem.Name = "updateInformationToolStripMenuItem";
			this.updateInformationToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.updateInformationToolStripMenuItem.Text = "情報の更新(&N)";
			this.updateInformationToolStripMenuItem.Click += new System.EventHandler(this.UpdateInformationToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(176, 6);
			// 
			// endToolStripMenuItem
			// 
			this.endToolStripMenuItem.Name = "endToolStripMenuItem";
			this.endToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.endToolStripMenuItem.Text = "終了(&E)";
			this.endToolStripMenuItem.Click += new System.EventHandler(this.EndToolStripMenuItem_Click);
			// 
			// lyricsSearchEngineToolStripMenuItem
			// 
			this.lyricsSearchEngineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usingAllToolStripMenuItem,
            this.mySelection1ToolStripMenuItem,
            this.mySelection2ToolStripMenuItem,
            this.mySelection3ToolStripMenuItem,
            this.mySelection4ToolStripMenuItem,
            this.mySelection5ToolStripMenuItem,
            this.toolStripMenuItem4,
            this.topPageBrowseToolStripMenuItem});
			this.lyricsSearchEngineToolStripMenuItem.Name = "lyricsSearchEngineToolStripMenuItem";
			this.lyricsSearchEngineToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
			this.lyricsSearchEngineToolStripMenuItem.Text = "歌詞検索エンジン(&S)";
			// 
			// usingAllToolStripMenuItem
			// 
			this.usingAllToolStripMenuItem.Name = "usingAllToolStripMenuItem";
			this.usingAllToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.usingAllToolStripMenuItem.Text = "全て利用";
			// 
			// mySelection1ToolStripMenuItem
			// 
			this.mySelection1ToolStripMenuItem.Name = "mySelection1ToolStripMenuItem";
			this.mySelection1ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.mySelection1ToolStripMenuItem.Text = "マイセレクト1";
			// 
			// mySelection2ToolStripMenuItem
			// 
			this.mySelection2ToolStripMenuItem.Name = "mySelection2ToolStripMenuItem";
			this.mySelection2ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.mySelection2ToolStripMenuItem.Text = "マイセレクト2";
			// 
			// mySelection3ToolStripMenuItem
			// 
			this.mySelection3ToolStripMenuItem.Name = "mySelection3ToolStripMenuItem";
			this.mySelection3ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.mySelection3ToolStripMenuItem.Text = "マイセレクト3";
			// 
			// mySelection4ToolStripMenuItem
			// 
			this.mySelection4ToolStripMenuItem.Name = "mySelection4ToolStripMenuItem";
			this.mySelection4ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.mySelection4ToolStripMenuItem.Text = "マイセレクト4";
			// 
			// mySelection5ToolStripMenuItem
			// 
			this.mySelection5ToolStripMenuItem.Name = "mySelection5ToolStripMenuItem";
			this.mySelection5ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.mySelection5ToolStripMenuItem.Text = "マイセレクト5";
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(193, 6);
			// 
			// topPageBrowseToolStripMenuItem
			// 
			this.topPageBrowseToolStripMenuItem.Name = "topPageBrowseToolStripMenuItem";
			this.topPageBrowseToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.topPageBrowseToolStripMenuItem.Text = "トップページブラウズ";
			// 
			// toolToolStripMenuItem
			// 
			this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setPreferencesToolStripMenuItem,
            this.showLogToolStripMenuItem});
			this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
			this.toolToolStripMenuItem.Size = new System.Drawing.Size(74, 22);
			this.toolToolStripMenuItem.Text = "ツール(&T)";
			// 
			// setPreferencesToolStripMenuItem
			// 
			this.setPreferencesToolStripMenuItem.Name = "setPreferencesToolStripMenuItem";
			this.setPreferencesToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.setPreferencesToolStripMenuItem.Text = "設定(&P)";
			this.setPreferencesToolStripMenuItem.Click += new System.EventHandler(this.SetPreferencesToolStripMenuItem_Click);
			// 
			// showLogToolStripMenuItem
			// 
			this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
			this.showLogToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.showLogToolStripMenuItem.Text = "ログ(&L)";
			this.showLogToolStripMenuItem.Click += new System.EventHandler(this.ShowLogToolStripMenuItem_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 730);
			this.Controls.Add(this.verticalSplitContainer);
			this.Controls.Add(this.mainMenuStrip);
			this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mainMenuStrip;
			this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
			this.Name = "MainForm";
			this.Text = "SylaFen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.verticalSplitContainer.Panel1.ResumeLayout(false);
			this.verticalSplitContainer.Panel2.ResumeLayout(false);
			this.verticalSplitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.verticalSplitContainer)).EndInit();
			this.verticalSplitContainer.ResumeLayout(false);
			this.horizontalSplitContainer.Panel1.ResumeLayout(false);
			this.horizontalSplitContainer.Panel2.ResumeLayout(false);
			this.horizontalSplitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.horizontalSplitContainer)).EndInit();
			this.horizontalSplitContainer.ResumeLayout(false);
			this.targetContextMenuStrip.ResumeLayout(false);
			this.candidateContextMenuStrip.ResumeLayout(false);
			this.mainMenuStrip.ResumeLayout(false);
			this.mainMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}



		#endregion
		private System.Windows.Forms.SplitContainer verticalSplitContainer;
		private System.Windows.Forms.SplitContainer horizontalSplitContainer;
		private System.Windows.Forms.ListView targetListView;
		private System.Windows.Forms.ColumnHeader statusColumnHeader;
		private System.Windows.Forms.ColumnHeader fileNameColumnHeader;
		private System.Windows.Forms.ColumnHeader titleColumnHeader;
		private System.Windows.Forms.ColumnHeader artistColumnHeader;
		private System.Windows.Forms.ColumnHeader albumColumnHeader;
		private System.Windows.Forms.ColumnHeader trackNumberColumnHeader;
		private System.Windows.Forms.MenuStrip mainMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem clearListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeExistingToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem endToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lyricsSearchEngineToolStripMenuItem;
		private System.Windows.Forms.Button startCandidateSearchButton;
		private System.Windows.Forms.Button cutArtistButton;
		private System.Windows.Forms.Button cutTitleButton;
		private System.Windows.Forms.TextBox artistTextBox;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.Label ArtistLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Button abortCandidateSearchButton;
		private System.Windows.Forms.Button abortAutoModeButton;
		private System.Windows.Forms.Button startAutoModeButton;
		private System.Windows.Forms.Label autoModeLabel;
		private System.Windows.Forms.ComboBox candidateSearchLyricsSearchEngineComboBox;
		private System.Windows.Forms.Label candidateSearchLyricsSearchEngineLabel;
		private System.Windows.Forms.TextBox lyricsTextBox;
		private System.Windows.Forms.Button saveLyricsAsButton;
		private System.Windows.Forms.Button saveLyricsButton;
		private System.Windows.Forms.ListView candidateListView;
		private System.Windows.Forms.ColumnHeader lyricsSearchEngineColumnHeader;
		private System.Windows.Forms.ColumnHeader matchLevelColumnHeader;
		private System.Windows.Forms.ColumnHeader searchedTitleColumnHeader;
		private System.Windows.Forms.ColumnHeader searchedArtistColumnHeader;
		private System.Windows.Forms.ColumnHeader firstLineColumnHeader;
		private System.Windows.Forms.ColumnHeader artistForSearchColumnHeader;
		private System.Windows.Forms.Button readLyricsFromUriButton;
		private System.Windows.Forms.ToolStripMenuItem toolToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setPreferencesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showLogToolStripMenuItem;
		private System.Windows.Forms.ComboBox autoModeLyricsSearchEngineComboBox;
		private System.Windows.Forms.Label autoModeLyricsSearchEngineLabel;
		private System.Windows.Forms.ToolStripMenuItem mySelection1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mySelection2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mySelection3ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mySelection4ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mySelection5ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem topPageBrowseToolStripMenuItem;
		private System.Windows.Forms.Button reloadLyricsSearchEngine;
		private System.Windows.Forms.Button abortLyricsRequestButton;
		private System.Windows.Forms.Button startLyricsRequestButton;
		private ContextMenuStrip targetContextMenuStrip;
		private ToolStripMenuItem clearListTargetToolStripMenuItem;
		private ToolStripMenuItem removeExistingTargetToolStripMenuItem;
		private ToolStripMenuItem removeSelectionTargetToolStripMenuItem;
		private ToolStripMenuItem updateInformationTargetToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem inputArtistForSearchTargetToolStripMenuItem;
		private ToolStripMenuItem restoreFailureTargetToolStripMenuItem;
		private ToolStripMenuItem restoreFailureToolStripMenuItem;
		private ToolStripMenuItem updateInformationToolStripMenuItem;
		private ToolStripMenuItem usingAllToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem4;
		private ContextMenuStrip candidateContextMenuStrip;
		private ToolStripMenuItem clearListCandidateToolStripMenuItem;
		private Label statusLabel;
		private ToolStripMenuItem openTargetFolderTargetToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem searchOnGoogleTargetToolStripMenuItem;
	}
}
