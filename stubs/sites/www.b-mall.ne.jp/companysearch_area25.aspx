<tr id="ctl04_TodouhukenRow"><td><strong>Ž ‰êŒ§</strong><ul></ul></td></tr>
