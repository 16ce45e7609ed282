/*
 * Builds a section and its matching view from a section type or a raw integer ID. For each
 * supported type it first creates an empty Future, passes it to that section's screen factories,
 * builds the section, and only then fills the Future with it. This lets the factories refer to a
 * section that did not exist yet when they were made. Only FrontEnd and Game are supported; any
 * other type throws NotImplementedException.
 */
using StickCricket.Logic.Sections;
using StickCricket.View.Screens.FrontEnd;
using StickCricket.View.Screens.FrontEnd.Common;
using StickCricket.View.Sections;

using PriveZa.Sections;

using Tech.Flow;
using Tech.Unity;

namespace StickCricket.View.Sections
{
    internal class SectionFactory : ISectionFactory
    {
        public SectionFactory()
        {
        }

        /// <summary>
        /// The integer is cast to SectionType with no range check, so an undefined value reaches
        /// the switches below and throws NotImplementedException.
        /// </summary>
        public ISection CreateSection(int sectionID)
        {
            SectionType sectionType = (SectionType)sectionID;

            return CreateSection(sectionType);
        }

        public ISection CreateSection(SectionType sectionType)
        {
            // The view is made before the section switch, so an unsupported type already throws
            // here, inside createSectionView.
            ISectionView sectionView = createSectionView(sectionType);

            switch (sectionType)
            {
                case SectionType.FrontEnd:
                    {
                        // The future starts empty and is shared by both screen factories. SetValue
                        // must run only after the section is built, so that the factories' future
                        // resolves to this exact section.
                        Future<FrontEndSection> futureFrontEndSection = new Future<FrontEndSection>("Future");

                        FrontEndSection frontEndSection = new FrontEndSection(sectionView,
                                                                               new FrontEndScreenFactory(futureFrontEndSection),
                                                                               new CommonScreenFactory(futureFrontEndSection));
                        futureFrontEndSection.SetValue(frontEndSection);

                        return frontEndSection;
                    }
                case SectionType.Game:
                    {
                        Future<Logic.Sections.GameSection> futureGameSection = new Future<Logic.Sections.GameSection>("Future");
                        // A Game section gets a single screen factory, built with the same future
                        // pattern as the FrontEnd section.
                        Logic.Sections.GameSection gameSection = new Logic.Sections.GameSection(sectionView,
                                                                                  new Screens.FrontEnd.GameScreenFactory(futureGameSection));

                        futureGameSection.SetValue(gameSection);

                        return gameSection;
                    }
                default:
                    {
                        throw new System.NotImplementedException();
                    }
            }
        }

        /// <summary>
        /// This mapping must cover the same types as the switch in CreateSection, or a type handled
        /// there would still throw here first.
        /// </summary>
        private ISectionView createSectionView(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.FrontEnd:
                    {
                        return new FrontEndSectionView();
                    }
                case SectionType.Game:
                    {
                        return new GameSectionView();
                    }
                default:
                    {
                        throw new System.NotImplementedException();
                    }
            }
        }
    }
}
