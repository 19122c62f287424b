// Stand-in for the grid agent organizer of an outside grid framework (Sage.Windows.Forms.AOF.Design)
// that no registry serves. Written from the library's calls alone: it activates the queued agents
// on its grid, in order.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Sage.AOF;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.Design
{
    public class GridAgentOrganizerSyncfusion : Component, ISupportInitialize
    {
        public GridAgentOrganizerSyncfusion(IContainer container)
        {
            container.Add(this);
            ActivationPipeline = new AgentPipeline();
        }

        public string BucketName { get; set; }

        public string SettingsCoordinatorName { get; set; }

        public string ControlColumnsName { get; set; }

        public string RequiredColumnsName { get; set; }

        public string GridName { get; set; }

        public GridDataBoundGrid Grid { get; set; }

        public WorkingSet workingSet { get; set; }

        public bool DelayActivation { get; set; }

        /// <summary>The agents queued for activation, in order.</summary>
        public Collection<IRequireGridDataBoundGrid> ActivationPipeline { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (!DelayActivation)
                Activate();
        }

        /// <summary>Activates the queued agents on Grid, in order, and empties the queue.</summary>
        public void Activate()
        {
            foreach (IRequireGridDataBoundGrid agent in ActivationPipeline)
            {
                agent.Grid = Grid;
                GridAgent gridAgent = agent as GridAgent;
                if (gridAgent != null)
                    gridAgent.Activate();
            }
            ActivationPipeline.Clear();
        }

        class AgentPipeline : Collection<IRequireGridDataBoundGrid>
        {
            protected override void InsertItem(int index, IRequireGridDataBoundGrid item)
            {
                if (Contains(item))
                    throw new ArgumentException("The agent is already in the activation pipeline.", "item",
                        new InvalidOperationException("Duplicate agent."));
                base.InsertItem(index, item);
            }
        }
    }
}
