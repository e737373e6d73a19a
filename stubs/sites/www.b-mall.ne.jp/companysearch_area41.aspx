<tr id="ctl04_TodouhukenRow"><td><strong>²‰êŒ§</strong><ul></ul></td></tr>
