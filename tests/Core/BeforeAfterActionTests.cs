using Obsaro.Util;
using Xunit;

namespace Obsaro.Tests.Core
{
    public class BeforeAfterActionTests
    {
        /// <summary>
        /// An action as 027's panels write them: it puts the swapped value into its model and
        /// leaves the bookkeeping to the base swap.
        /// </summary>
        private class LabelAction : BeforeAfterAction<string>
        {
            private readonly string[] m_asModel;

            public LabelAction(string[] asModel, string sBefore, string sAfter) : base(sBefore, sAfter)
            {
                m_asModel = asModel;
            }

            public override string Description
            {
                get { return "label"; }
            }

            protected override string SwapValue(string sKey, string sValue)
            {
                m_asModel[0] = sValue;
                return base.SwapValue(sKey, sValue);
            }
        }

        [Fact]
        public void UndoWritesTheBeforeValueAndRedoTheAfterValue()
        {
            // The change is made before the action is recorded.
            string[] asModel = { "new" };
            LabelAction oAction = new LabelAction(asModel, "old", "new");
            oAction.Act(UndoRedoAction.EUndoRedoAction.Initial);
            Assert.Equal("new", asModel[0]);

            oAction.Act(UndoRedoAction.EUndoRedoAction.Undo);
            Assert.Equal("old", asModel[0]);
            oAction.Act(UndoRedoAction.EUndoRedoAction.Redo);
            Assert.Equal("new", asModel[0]);
            oAction.Act(UndoRedoAction.EUndoRedoAction.Undo);
            Assert.Equal("old", asModel[0]);
        }
    }
}
