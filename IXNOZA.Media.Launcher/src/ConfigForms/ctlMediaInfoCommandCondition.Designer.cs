namespace IXNOZA.Media.Launcher.ConfigForms
{
    partial class ctlMediaInfoCommandCondition
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMediaInfoCommandCondition));
            this.lblIndex = new System.Windows.Forms.Label();
            this.txtIndex = new System.Windows.Forms.TextBox();
            this.lstType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.txtProperty = new System.Windows.Forms.TextBox();
            this.lblProperty = new System.Windows.Forms.Label();
            this.lblOperator = new System.Windows.Forms.Label();
            this.lstCondition = new System.Windows.Forms.ComboBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblIndexUnity = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblIndex
            // 
            resources.ApplyResources(this.lblIndex, "lblIndex");
            this.lblIndex.Name = "lblIndex";
            // 
            // txtIndex
            // 
            resources.ApplyResources(this.txtIndex, "txtIndex");
            this.txtIndex.Name = "txtIndex";
            // 
            // lstType
            // 
            this.lstType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstType.FormattingEnabled = true;
            resources.ApplyResources(this.lstType, "lstType");
            this.lstType.Name = "lstType";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // txtProperty
            // 
            resources.ApplyResources(this.txtProperty, "txtProperty");
            this.txtProperty.Name = "txtProperty";
            // 
            // lblProperty
            // 
            resources.ApplyResources(this.lblProperty, "lblProperty");
            this.lblProperty.Name = "lblProperty";
            // 
            // lblOperator
            // 
            resources.ApplyResources(this.lblOperator, "lblOperator");
            this.lblOperator.Name = "lblOperator";
            // 
            // lstCondition
            // 
            this.lstCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCondition.FormattingEnabled = true;
            resources.ApplyResources(this.lstCondition, "lstCondition");
            this.lstCondition.Name = "lstCondition";
            // 
            // txtValue
            // 
            resources.ApplyResources(this.txtValue, "txtValue");
            this.txtValue.Name = "txtValue";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            // 
            // lblIndexUnity
            // 
            resources.ApplyResources(this.lblIndexUnity, "lblIndexUnity");
            this.lblIndexUnity.Name = "lblIndexUnity";
            // 
            // ctlMediaInfoCommandCondition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblIndexUnity);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblOperator);
            this.Controls.Add(this.lstCondition);
            this.Controls.Add(this.txtProperty);
            this.Controls.Add(this.lblProperty);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lstType);
            this.Controls.Add(this.txtIndex);
            this.Controls.Add(this.lblIndex);
            this.Name = "ctlMediaInfoCommandCondition";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.TextBox txtIndex;
        private System.Windows.Forms.ComboBox lstType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox txtProperty;
        private System.Windows.Forms.Label lblProperty;
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.ComboBox lstCondition;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblIndexUnity;
    }
}
