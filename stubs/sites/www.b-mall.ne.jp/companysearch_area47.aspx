<tr id="ctl04_TodouhukenRow"><td><strong>‰«“êŒ§</strong><ul></ul></td></tr>
